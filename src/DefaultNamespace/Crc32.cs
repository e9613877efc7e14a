/*
 * Computes a CRC-32 checksum through the HashAlgorithm framework. A 256-entry table, built once
 * and shared by every instance, lets HashCore fold in a whole byte with one lookup. The running
 * value in crc carries over between HashCore calls, so input may arrive in pieces. HashFinal
 * inverts it into four bytes, and Initialize restores the start value.
 */
using System.Security.Cryptography;

namespace DefaultNamespace
{
    /// <summary>
    /// The standard CRC-32 (polynomial 0xEDB88320, reflected, initial and final value 0xFFFFFFFF);
    /// the hash is the 4-byte checksum, least significant byte first.
    /// </summary>
    public class Crc32 : HashAlgorithm
    {
        private static readonly uint[] Table = CreateTable();
        private uint crc = 0xFFFFFFFF;

        public Crc32()
        {
            HashSizeValue = 32;
        }

        private static uint[] CreateTable()
        {
            var table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint value = i;
                for (int bit = 0; bit < 8; bit++)
                    value = (value & 1) != 0 ? (value >> 1) ^ 0xEDB88320 : value >> 1;
                table[i] = value;
            }
            return table;
        }

        public override void Initialize()
        {
            crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
                crc = (crc >> 8) ^ Table[(crc ^ array[i]) & 0xFF];
        }

        protected override byte[] HashFinal()
        {
            uint result = ~crc;
            return new[] { (byte)result, (byte)(result >> 8), (byte)(result >> 16), (byte)(result >> 24) };
        }
    }
}
