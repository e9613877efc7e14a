/*
 * Loads a scene when the Button is clicked, with a detour for the license scene: if a key file in
 * persistent storage matches this device and is recent, the menu scene loads instead. The device
 * id is the lowercase hex SHA-256 of SystemInfo.deviceUniqueIdentifier. The key file is XORed byte
 * by byte with the ASCII bytes of that hex string. It holds a CRC-32 at offset 6, computed with
 * that field replaced by a fixed constant, and a Unix timestamp at offset 13. WriteKeyFile builds
 * a file in this layout from random bytes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using DefaultNamespace;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Button))]
public class GameButton : MonoBehaviour
{
    public string sceneName;
    bool accessGranted;
    private string machineId;
    private string keyFilePath;
    private const string UrlBase = "http://listening-game.example";

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => LoadScene());
    }

    private void LoadScene()
    {
        if (sceneName.Equals("LicenseScene"))
        {
            // The path and the id are set only here, and CheckKeyFile reads both, so it must run
            // after these two lines.
            keyFilePath = Application.persistentDataPath + "/" + "prefs.data";
            machineId = GetMachineId();
            if (CheckKeyFile())
            {
                SceneManager.LoadScene("MenuScene");
                return;
            }
        }

        SceneManager.LoadScene(sceneName);  
    }

    
    public static string GetMotherBoardID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public string GetMachineId()
    {
            using (var sha = SHA256.Create())
            {
                string motherboard = GameButton.GetMotherBoardID();

                if (string.IsNullOrEmpty(motherboard))
                {
                    // Without an id there is nothing to XOR the file with, so the click ends in
                    // this exception.
                    throw new Exception("Failed to obtain machine id");
                }

                var computedHash = sha.ComputeHash(Encoding.ASCII.GetBytes(motherboard));
                var sb = new StringBuilder();
                foreach (byte b in computedHash) {
                    // "x2" gives two lowercase hex digits per byte, so the 32-byte hash becomes a
                    // 64-character string.
                    sb.Append(b.ToString("x2"));
                }
                
                return sb.ToString();
            }
        }

    public bool CheckKeyFile()
    {
        if( !File.Exists(keyFilePath)) return false;
    
        var buffer = File.ReadAllBytes(keyFilePath);
        byte[] machineIdBytes = Encoding.ASCII.GetBytes(machineId);
        // XOR with the repeating id reverses the masking applied when the file was written;
        // i%length cycles through the 64 id bytes.
        for (var i = 0; i < buffer.Length; i++)
            buffer[i] = Convert.ToByte(buffer[i] ^ machineIdBytes[i%machineIdBytes.Length]);
        
        var crc32Calculated = BitConverter.ToInt32(buffer, 6);

        // The checksum covers the buffer with the constant in these four bytes, so the constant is
        // written back before recomputing.
        var magicConstant = BitConverter.GetBytes(666);
        for (var i = 0; i < magicConstant.Length; i++)    
            buffer[i + 6] = magicConstant[i];

        var crc32 = new Crc32();
        var crc32Stored = BitConverter.ToInt32(crc32.ComputeHash(buffer), 0);
        if (crc32Calculated != crc32Stored) return false;

        var timestamp = BitConverter.ToInt32(buffer, 13);
        // The key stays valid for 30*24*60*60 = 2,592,000 seconds after the stored time.
        return timestamp + 30 * 24 * 60 * 60 >= DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    private void WriteKeyFile()
        {
        var buffer = new byte[256];

        var machineIdBytes = Encoding.ASCII.GetBytes(machineId);

        var rngCsp = new RNGCryptoServiceProvider();
        rngCsp.GetBytes(buffer, 0, buffer.Length);

        var timestamp = BitConverter.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        for(int i = 0; i<timestamp.Length; i++)
            buffer[i + 13] = timestamp[i];

        var magicConstant = BitConverter.GetBytes(666);
        for (var i = 0; i < magicConstant.Length; i++)    
            buffer[i + 6] = magicConstant[i];

        var crc32 = new DefaultNamespace.Crc32();
        var fileChecksum = crc32.ComputeHash(buffer);

        for(var i = 0; i<fileChecksum.Length; i++)
                buffer[i + 6] = fileChecksum[i];
    
        for (var i = 0; i < buffer.Length; i++)
            buffer[i] = Convert.ToByte(buffer[i] ^ machineIdBytes[i%machineIdBytes.Length]);
    

        File.WriteAllBytes(keyFilePath, buffer);
        }

}
