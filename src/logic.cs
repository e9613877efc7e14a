/*
 * Gates the app behind a license tied to this device. Start hashes the device identifier into
 * machineId and then accepts a valid local key file or, failing that, a positive answer from the
 * license server. While access is granted, Update loads the menu scene. Otherwise submitForm
 * validates the registration form and posts it, and an ok reply writes a new key file and grants
 * access.
 */
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;
using DefaultNamespace;
using System.Text;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class logic : MonoBehaviour, IPointerDownHandler
{
    public Toggle checkbox1;
    public Toggle checkbox2;
    public Image capslock;
    public Image invalidKey;
    public Image connection;
    public Image badData;
    public Button submit;
    public TextMeshProUGUI owner;
    public TextMeshProUGUI address;
    public TextMeshProUGUI city;
    public TextMeshProUGUI user;
    public TextMeshProUGUI email;
    public TextMeshProUGUI phone;
    public TextMeshProUGUI key;
    public string prevKeyValue;
    /// <summary>
    /// Hides the error icons only when validation has set a positive field code, then resets the
    /// code to -1 so later presses do nothing.
    /// </summary>
    public void OnPointerDown(PointerEventData data)
    {
        if (textInputError > 0)
        {
            connection.enabled = false;
            invalidKey.enabled = false;
            badData.enabled = false;
            textInputError = -1;
        }
    }
    private static readonly HttpClient Client = new HttpClient();
    private string machineId;
    private string keyFilePath;
    private const string UrlBase = "http://licenses.example";
    private bool accessGranted;

    public void Start()
    {
        Client.DefaultRequestHeaders.Accept.Add(
            new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/vnd.vendor.req"));

        keyFilePath = Application.persistentDataPath + "/prefs.data";
        machineId = GetMachineId();
        // This call can block Start on a network request, because MakeRequest waits synchronously
        // for the reply.
        accessGranted = CheckLicense();
        capslock.enabled = false;
        invalidKey.enabled = false;
        connection.enabled = false;
        badData.enabled = false;
        textInputError = -1;
        invalidKey.gameObject.SetActive(true);
        connection.gameObject.SetActive(true);
        badData.gameObject.SetActive(true);
        submit.gameObject.SetActive(true);
        submit.onClick.AddListener(submitForm);

    }
    public void Update()
    {
        if (accessGranted)
        {
            SceneManager.LoadScene("MenuScene");
        }
        else
        {
            if (textInputError <= 0 && key.text != prevKeyValue)
            {
                prevKeyValue = key.text;
            }
        }
    }

    public void OpenPrivacyPolicyURL()
    {
        Application.OpenURL(url: "https://www.shop.example/content/10-polityka-prywatnosci");
    }
    /// <summary>
    /// -1 means no error yet, and 0 marks a successful submit. The values 1 to 7 name the field
    /// that failed, in check order: owner, address, city, user, email, phone and key.
    /// </summary>
    private int textInputError = -1;

    private bool validateInputFields()
    {
        // Each field needs at least four characters, and the first field that is too short sets
        // its code and stops the checks. For example, a three-letter city gives code 3.
        if (owner.text.Length <= 3)
        {
            textInputError = 1;
            return false;
        }
        if (address.text.Length <= 3)
        {
            textInputError = 2;
            return false;
        }
        if (city.text.Length <= 3)
        {
            textInputError = 3;
            return false;
        }
        if (user.text.Length <= 3)
        {
            textInputError = 4;
            return false;
        }
        if (email.text.Length <= 3)
        {
            textInputError = 5;
            return false;
        }
        // The first @ must be neither the first nor the last character, so "a@" and "@b" both fail
        // with code 5.
        if ((email.text.IndexOf("@") <= 0) || (email.text.IndexOf("@") == (email.text.Length - 1)))
        {
            textInputError = 5;
            return false;
        }
        if (phone.text.Length <= 3)
        {
            textInputError = 6;
            return false;
        }
        if (key.text.Length <= 3)
        {
            textInputError = 7;
            return false;
        }
        // Unticked checkboxes return false without changing textInputError.
        return (checkbox1.isOn && checkbox2.isOn);

    }


    private void OnGUI()
    {
        Event e = Event.current;
        capslock.enabled = e.capsLock;

    }

    /// <summary>
    /// Wysyła zapytanie o rejestracje nowego klienta, pobiera klucze i zapisuje sobie gdzieś w pamieci
    /// </summary>
    private void submitForm()
    {
        // Connectivity is checked before anything else, so neither validation nor a request runs
        // while offline.
        connection.enabled = Application.internetReachability == NetworkReachability.NotReachable;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            connection.enabled = true;
            return;
        }
        if (validateInputFields() == false)
        {
            badData.enabled = true;
            return;
        }

        var args = new Dictionary<string, string>
{
            {"hardware", machineId},
            {"os", SystemInfo.operatingSystem},
            {"name", owner.text},
            {"address", address.text},
            {"city", city.text},
            {"full_name", user.text},
            {"email", email.text},
            {"telephone", phone.text},
            {"key", key.text},

        };


        var response = MakeRequest("clients/add", args);

        // Replies are compared after trimming. Only status=ok grants access, status=invalid_key
        // also shows its icon, and any other reply just leaves access denied.
        if (response.Trim() == "status=ok")
        {

            WriteKeyFile();
            accessGranted = true;
            if (textInputError == -1)
                textInputError = 0;
            return;

        }
        else if (response.Trim() == "status=invalid_key")
        {
            invalidKey.enabled = true;
        }
        accessGranted = false;

    }



    private static string GetMacAddress()
    {
        return NetworkInterface.GetAllNetworkInterfaces()
            .ToList()
            .Select(nic => nic.GetPhysicalAddress())
            .Where(mac => !String.IsNullOrEmpty(mac.ToString()))
            .FirstOrDefault()?.ToString();
    }

    public static string GetMotherBoardID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }
    /// <summary>
    /// Hashes the device identifier with SHA-256 into 64 lowercase hex characters. This string is
    /// both the hardware value sent to the server and the XOR key for the key file. An empty
    /// identifier throws, and CheckLicense does not catch that throw.
    /// </summary>
    public string GetMachineId()
    {
        using var sha256 = System.Security.Cryptography.SHA256.Create();
        string machineId = GetMotherBoardID();
        if (string.IsNullOrEmpty(machineId))
        {
            throw new System.Exception("Failed to obtain machine id");
        }

        byte[] hash = sha256.ComputeHash(Encoding.ASCII.GetBytes(machineId));
        var builder = new StringBuilder();

        foreach (byte b in hash)
        {
            builder.Append(b.ToString("x2"));
        }

        return builder.ToString();
    }

    /// <summary>
    /// Undoes WriteKeyFile. It XORs the file with machineId, reads the stored checksum at offset 6,
    /// puts back the same constant that was in that slot during hashing, and compares a fresh CRC.
    /// A file from another device decodes to different bytes and is rejected.
    /// </summary>
    public bool CheckKeyFile()
    {
        if (!System.IO.File.Exists(keyFilePath))
        {
            return false;
        }

        byte[] content = System.IO.File.ReadAllBytes(keyFilePath);

        // dekodujemy
        byte[] machineIdBytes = Encoding.ASCII.GetBytes(machineId);
        // Repeating-key XOR: byte i uses key byte i mod 64, and applying it twice restores the
        // original bytes.
        for (int i = 0; i < content.Length; i++)
        {
            content[i] = Convert.ToByte(content[i] ^ machineIdBytes[i % machineIdBytes.Length]);
        }

        // sprawdzamy
        int crc = BitConverter.ToInt32(content, 6);

        // podmieniamy crc
        byte[] crc2 = BitConverter.GetBytes((int)666);
        for (int i = 0; i < crc2.Length; i++)
        {
            content[6 + i] = crc2[i];
        }

        int crcLocal = BitConverter.ToInt32(new Crc32().ComputeHash(content), 0);
        if (crc != crcLocal)
        {
            return false;
        }

        // Reads the first four of the eight timestamp bytes at offset 13. A file is accepted for
        // 30 × 24 × 60 × 60 = 2,592,000 seconds after it was written.
        int time = BitConverter.ToInt32(content, 13);
        return time + 30 * 24 * 60 * 60 >= DateTimeOffset.UtcNow.ToUnixTimeSeconds();


    }
    private void WriteKeyFile()
    {
        // Random bytes fill everything except the checksum slot at offset 6 and the timestamp at
        // offset 13.
        byte[] content = new Byte[256];
        byte[] machineIdBytes = Encoding.ASCII.GetBytes(machineId);
        new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(content, 0, content.Length);

        // data && czas
        byte[] time = BitConverter.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        for (int i = 0; i < time.Length; i++)
        {
            content[13 + i] = time[i];
        }

        // podmieniamy crc
        byte[] crc2 = BitConverter.GetBytes((int)666);
        // The checksum slot holds the same constant that CheckKeyFile restores, so both sides hash
        // identical bytes.
        for (int i = 0; i < crc2.Length; i++)
        {
            content[6 + i] = crc2[i];
        }

        // ustawiamy sumę
        byte[] crc = new Crc32().ComputeHash(content);
        for (int i = 0; i < crc.Length; i++)
        {
            content[6 + i] = crc[i];
        }

        // szyfrujemy
        for (int i = 0; i < content.Length; i++)
        {
            // Uses the same repeating XOR as CheckKeyFile, so only this device's machineId decodes
            // the file.
            content[i] = Convert.ToByte(content[i] ^ machineIdBytes[i % machineIdBytes.Length]);
        }

        System.IO.File.WriteAllBytes(keyFilePath, content);
    }

    private bool CheckLicenseOnline()
    {
        var args = new Dictionary<string, string>
        {
            {"hardware", machineId},
        };

        var response = MakeRequest("licenses/check", args);

        return response.Trim() == "access=yes";
    }

    private string MakeRequest(string endpoint, Dictionary<string, string> data)
    {
        // Posts the fields as VigenereContent, blocks until the reply arrives, and decrypts the
        // body. Network errors surface as exceptions to the caller.
        return Vigenere.Decrypt(Client.PostAsync(UrlBase + "/" + endpoint, new VigenereContent(data)).GetAwaiter()
            .GetResult().Content.ReadAsStringAsync().GetAwaiter().GetResult());
    }

    private bool CheckLicense()
    {
        // Exceptions from reading or decoding the key file are swallowed so the online check still
        // runs.
        try // na wszelki wypadek - żeby nie było klapy, w ostateczności będzie próba sieciowa - jak nie ma netu to user ma pecha
        {
            if (CheckKeyFile())
            {
                return true;
            }
        }
        catch
        { }

        if (CheckLicenseOnline())
        {
            // An online confirmation rewrites the key file, which starts a new 30-day window.
            WriteKeyFile();
            return true;
        }
        else
        {
            return false;
        }


    }
}
