using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using UnityEngine;

public static class DCFileManager
{
    static Hashtable fileCache = new Hashtable();
    public static string internalPath
    {
        get
        {
            return Application.persistentDataPath;
        }
    }
    public static string userID = string.Empty;

    public static string Serialize<T>(T toSerialize)
    {
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
        StringWriter textWriter = new StringWriter();
        xmlSerializer.Serialize(textWriter, toSerialize);
        return textWriter.ToString();
    }

    public static DCFileData readFile(string path)
    {
        return getFileData(path);
    }
    //캐싱용
    public static void InsertFileDataToCache(string path, DCFileData data)
    {
        string fileID = "";

        if (!string.IsNullOrEmpty(userID))
            fileID = userID + path;
        else
            fileID = path;

        if (!fileCache.ContainsKey(fileID))
        {
            fileCache[fileID] = data;
        }
    }

    public static void writeCacheFile(string path)
    {
        string fileID = "";

        if (!string.IsNullOrEmpty(userID))
            fileID = userID + path;
        else
            fileID = path;

        try
        {
            if (fileCache.ContainsKey(fileID))
            {
                (fileCache[fileID] as DCFileData).writeTime = DateTime.Now;
                EncryptAndSerialize<DCFileData>(internalPath + "/" + fileID + "_copy.bytes", fileCache[fileID] as DCFileData);

                try
                {
                    File.Delete(internalPath + "/" + fileID + "_backup.bytes");
                }
                catch { }

                try
                {
                    File.Move(internalPath + "/" + fileID + ".bytes", internalPath + "/" + fileID + "_backup.bytes");
                }
                catch { }

                try
                {
                    File.Move(internalPath + "/" + fileID + "_copy.bytes", internalPath + "/" + fileID + ".bytes");
                }
                catch { }
            }
        }
        catch { }

    }

public static void saveDataFile(string path)
{
    string fileID = "";

    if (!string.IsNullOrEmpty(userID))
        fileID = userID + path;
    else
        fileID = path;

    try
    {
        if (fileCache.ContainsKey(fileID))
        {
            (fileCache[fileID] as DCFileData).writeTime = DateTime.Now;
            EncryptAndSerialize<DCFileData>(internalPath + "/" + fileID + ".bytes", fileCache[fileID] as DCFileData);
        }
    }
    catch { }

}
public static void writeDCFileData(string path, DCFileData fileData)
{
    fileData.writeTime = DateTime.Now;
    EncryptAndSerialize<DCFileData>(path, fileData);
}
public static void writeFileData(string path, DCFileData fileData)
{
    string fileID = string.IsNullOrEmpty(userID) ? path : userID + path;
    fileData.writeTime = DateTime.Now;
    EncryptAndSerialize<DCFileData>(internalPath + "/" + fileID + ".bytes", fileData);
    fileCache[fileID] = fileData;
}
public static DCFileData readDCFileData(string path)
{
    return DecryptAndDeserialize<DCFileData>(path);
}
//==========================================
public static object readOriginalFileBody(string path)
{
    var fileData = getOriginalFileData(path);
    if (fileData != null)
    {
        return fileData.FileBody;
    }
    return null;

}

public static DCFileData getOriginalFileData(string path)
{
    string fileID = "";
    if (!string.IsNullOrEmpty(userID))
        fileID = userID + path;
    else
        fileID = path;

    DCFileData dcFileData;
    try
    {
        Debug.Log("load original data/" + path);
        dcFileData = DecryptAndDeserializeFromTextAsset<DCFileData>("data/" + path);
    }
    catch
    {
        return null;
    }
    if (dcFileData == null)
        return null;


    dcFileData.readTime = DateTime.Now;
    fileCache[fileID] = dcFileData;

    return dcFileData;
}
//==========================================
public static DCFileData getFileData(string path)
{
    string fileID = "";

    if (!string.IsNullOrEmpty(userID))
        fileID = userID + path;
    else
        fileID = path;

    DCFileData dcFileData;
    if (!fileCache.ContainsKey(fileID))
    {
        //사용자 경로에 들어 있으면 로드
        //없으면 resources 경로 에서 로드
        try
        {
            dcFileData = DecryptAndDeserialize<DCFileData>(internalPath + "/" + fileID + ".bytes");
        }
        catch
        {
            try
            {
                dcFileData = DecryptAndDeserialize<DCFileData>(internalPath + "/" + fileID + "_backup.bytes");
            }
            catch
            {
                try
                {
                    dcFileData = DecryptAndDeserializeFromTextAsset<DCFileData>("data/" + path);
                }
                catch
                {
                    return null;
                }
            }
        }
        if (dcFileData == null)
            return null;


        dcFileData.readTime = DateTime.Now;
        fileCache[fileID] = dcFileData;

        return dcFileData;
    }
    else
    {
        dcFileData = fileCache[fileID] as DCFileData;
        return dcFileData;
    }

}

public static DCFileData getFileDataFromBackup(string path)
{
    string fileID = "";

    if (!string.IsNullOrEmpty(userID))
        fileID = userID + path;
    else
        fileID = path;

    DCFileData dcFileData;
    try
    {
        dcFileData = DecryptAndDeserialize<DCFileData>(internalPath + "/" + fileID + "_backup.bytes");
    }
    catch
    {

        return null;


    }
    if (dcFileData == null)
        return null;


    dcFileData.readTime = DateTime.Now;
    fileCache[fileID] = dcFileData;

    return dcFileData;


}
public static object readFileBody(string path)
{
    var fileData = getFileData(path);
    if (fileData != null)
    {
        return fileData.FileBody;
    }
    return null;

}
public static T readFileBodyT<T>(string path) where T : class
{
    var fileData = getFileData(path);
    if (fileData != null)
    {
        try
        {
            return (T)fileData.fileBody;
        }
        catch
        {
            fileData = getFileDataFromBackup(path);
            if (fileData != null)
            {
                try
                {
                    return fileData.fileBody as T;
                }
                catch
                {
                    return null;
                }
            }
            else return null;
        }
    }
#if UNITY_EDITOR
    Debug.LogWarning("file is not exist : " + path);
#endif
    return null;
}
public static object readFileBodyFromBackup(string path)
{
    var fileData = getFileDataFromBackup(path);
    if (fileData != null)
    {
        return fileData.FileBody;
    }
    return null;

}
public static object readDCFileBody(string path)
{
    var fileData = readDCFileData(path);
    if (fileData != null)
    {
        return fileData.FileBody;
    }
    return null;
}

public static byte[] ObjectToByteArray(string path)
{
    string fileID = "";

    if (!string.IsNullOrEmpty(userID))
        fileID = userID + path;
    else
        fileID = path;

    try
    {
        if (fileCache.ContainsKey(fileID))
        {
            (fileCache[fileID] as DCFileData).writeTime = DateTime.Now;

            DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();

            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, cryptic.CreateEncryptor(
                    Encoding.ASCII.GetBytes("f4%~3^n#")
                    , Encoding.ASCII.GetBytes("g&n%3c6z")), CryptoStreamMode.Write))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(cs, fileCache[fileID] as DCFileData);
                    cs.FlushFinalBlock();

                    return ms.ToArray();
                }
            }
        }


    }
    catch { }

    return null;
}


public static DCFileData GetDCFileData(string path)
{
    string fileID = "";

    if (!string.IsNullOrEmpty(userID))
        fileID = userID + path;
    else
        fileID = path;


    return fileCache[fileID] as DCFileData;

}

public static T StringToObject<T>(string str)
{
    var b64 = Convert.FromBase64String(str);


    T restoredObject;

    using (MemoryStream memoryStream = new MemoryStream(b64))
    {
        BinaryFormatter binaryFormatterRestore = new BinaryFormatter();
        restoredObject = (T)binaryFormatterRestore.Deserialize(memoryStream);
    }

    return restoredObject;
}
public static T ByteArrayToObject<T>(byte[] bytes)
{
    T restoredObject;

    using (MemoryStream memoryStream = new MemoryStream(bytes))
    {
        BinaryFormatter binaryFormatterRestore = new BinaryFormatter();
        restoredObject = (T)binaryFormatterRestore.Deserialize(memoryStream);
    }

    return restoredObject;
}

public static byte[] ToByteArray<T>(T data)
{

    byte[] bytes;

    using (MemoryStream memoryStream = new MemoryStream())
    {
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        binaryFormatter.Serialize(memoryStream, data);
        bytes = memoryStream.ToArray();
    }

    return bytes;
}

public static string ToString<T>(T data)
{
    string text;

    using (MemoryStream memoryStream = new MemoryStream())
    {
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        binaryFormatter.Serialize(memoryStream, data);
        text = Convert.ToBase64String(memoryStream.ToArray());
    }

    return text;
}

public static DCFileData FromString(byte[] input)
{


    DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();

    using (Stream fs = new MemoryStream(input))
    {
        using (CryptoStream cs = new CryptoStream(fs, cryptic.CreateDecryptor(
            System.Text.Encoding.UTF8.GetBytes("f4%~3^n#")
            , System.Text.Encoding.UTF8.GetBytes("g&n%3c6z")), CryptoStreamMode.Read))
        {
            BinaryFormatter bf = new BinaryFormatter();
            return (DCFileData)bf.Deserialize(cs);
        }
    }

}

// 버젼 업데이트 new data 에서 old data를 수정
public static void versionUpdate(string path)
{
    var oldData = getFileData(path);


    var newData = DecryptAndDeserializeFromTextAsset<DCFileData>("data/" + path);
    if (oldData == null || newData == null)
        return;
    if (oldData.version >= newData.version)
        return;

    try
    {
        oldData.versionControl(newData);
    }
    catch
    {

    }
}

public static void EncryptAndSerialize<T>(string filename, T obj)
{
    DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();

    using (FileStream fs = File.Open(filename, FileMode.Create))
    {
        using (CryptoStream cs = new CryptoStream(fs, cryptic.CreateEncryptor(
            Encoding.ASCII.GetBytes("f4%~3^n#")
            , Encoding.ASCII.GetBytes("g&n%3c6z")), CryptoStreamMode.Write))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(cs, obj);
        }
    }
}
public static T DecryptAndDeserialize<T>(string filename)
{
    DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();


    using (FileStream fs = File.Open(filename, FileMode.Open))
    {
        using (CryptoStream cs = new CryptoStream(fs, cryptic.CreateDecryptor(
            Encoding.ASCII.GetBytes("f4%~3^n#")
            , Encoding.ASCII.GetBytes("g&n%3c6z")), CryptoStreamMode.Read))
        {
            BinaryFormatter bf = new BinaryFormatter();
            return (T)bf.Deserialize(cs);
        }
    }
}
public static T DecryptAndDeserializeFromTextAsset<T>(string filename)
{
    DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();
    var textAsset = (TextAsset)Resources.Load(filename, typeof(TextAsset));
    if (textAsset == null)
        return default(T);

    using (Stream fs = new MemoryStream(textAsset.bytes))
    {
        using (CryptoStream cs = new CryptoStream(fs, cryptic.CreateDecryptor(
            System.Text.Encoding.UTF8.GetBytes("f4%~3^n#")
            , System.Text.Encoding.UTF8.GetBytes("g&n%3c6z")), CryptoStreamMode.Read))
        {
            BinaryFormatter bf = new BinaryFormatter();
            return (T)bf.Deserialize(cs);
        }
    }
}
}
