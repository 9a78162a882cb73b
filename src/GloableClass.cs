/*
 * Static utilities shared across the game: a cached lookup of the scene's global object, resource
 * path builders, byte copying, struct and binary serialization, conversions between strings or
 * numbers and bytes, file reading and writing, and an MD5 hex digest. Only GetGloableObj keeps
 * state, the cached component in globleObj.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System;
using LuaInterface;

/// <summary>
/// 全局类
/// </summary>
public class GloableClass
{//assert加载全局对象,目前没用预加载变量添加,但是一定要注意命名,需要与程序一样

    private static GloableObj globleObj = null;


    public static GloableObj GetGloableObj()
    {

        // The scene search runs only while the cache is empty; it needs an object named
        // GlobleClass carrying GloableObj, and a destroyed cached object compares equal to null,
        // so the search runs again.
        if (globleObj == null)
        {
            globleObj = GameObject.Find("GlobleClass").GetComponent<GloableObj>();
        }
        return globleObj;
    }

    public static string GetAppPath()
    {
        string pathDir = string.Empty;
        // In the Windows or macOS editor the base is the project's Assets folder; on devices it
        // comes from MyDataPath.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            pathDir = Application.dataPath;
        }
        else
        {
            pathDir = MyDataPath.GetDataPath();
        }

        pathDir += "/AssetbundleExport/";
        return pathDir;
    }

    public static string GetBundlePath()
    {
        string pathDir = Application.dataPath + "/";
        return pathDir;
    }

    public static string GetAppFilePath()
    {
        string pathDir = string.Empty;
         pathDir = "file:///mnt" + Config.LOCAL_RES_PATH +"StreamingAssets/";
        return pathDir;
    }

    /// <summary>
    /// Copies all of sou into des from des[start], dropping bytes past the end: with des of length
    /// 4, sou of length 3 and start 2, des[2] and des[3] get sou[0] and sou[1], and sou[2] is
    /// skipped.
    /// </summary>
    public static void MemCpy(byte[] des, byte[] sou, int start)
    {
        if (des == null || sou == null)
        {
            return;
        }

        for (int index = 0; index < sou.Length; index++)
        {
            if (des.Length > start + index && sou.Length > index)
            {
                des[start + index] = sou[index];
            }
        }
    }

    /// <summary>
    /// Copies sou from index start to the front of des; there is no bounds check, so des must hold
    /// length bytes and sou start plus length.
    /// </summary>
    public static void MemCpy(byte[] des, byte[] sou, int start, int length)
    {
        for (int i = 0; i < length; i++)
        {
            des[i] = sou[start + i];
        }
    }

    public static void MemCpy(byte[] des, byte[] sou, int start1, int start2, int length)
    {
        // Copies nothing, without an error, if either range is short: des of length 10 with start1
        // 8 leaves room for 2, so a length of 3 is rejected.
        if ((des.Length - start1) < length || (sou.Length - start2) < length)
        {
            return;
        }
        for (int i = 0; i < length; i++)
        {
            des[start1 + i] = sou[start2 + i];
        }
    }

    public static byte[] StructToBytes(object structObj)
    {
        int size = Marshal.SizeOf(structObj);
        IntPtr structPtr = Marshal.AllocHGlobal(size);

        try
        {
            //copy the struct into int byte[] 
            Marshal.StructureToPtr(structObj, structPtr, false);

            //create byte array to copy data to 
            byte[] byteArray = new byte[size];
            Marshal.Copy(structPtr, byteArray, 0, size);

            return byteArray;
        }
        finally
        {
            Marshal.FreeHGlobal(structPtr);
        }
       
    }

    public static object BytesToStruct(byte[] bytes, Type strcutType)
    {
        int size = Marshal.SizeOf(strcutType);
        IntPtr buffer = Marshal.AllocHGlobal(size);

        try
        {
            // bytes must hold at least Marshal.SizeOf(strcutType) bytes; the struct is read with
            // its marshalled layout.
            Marshal.Copy(bytes, 0, buffer, size);

            return Marshal.PtrToStructure(buffer, strcutType);
        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
        }
  
    }

    public static object Deserialize(byte[] data)
    {
        BinaryFormatter bf1 = new BinaryFormatter();
        MemoryStream ms1 = new MemoryStream(data);
        data = null;
        return bf1.Deserialize(ms1);
    }

    /// <summary>
    /// Encoding.Unicode is UTF-16 little-endian, so "A" becomes 0x41 0x00; stringToByte and
    /// ByteToString use the runtime's default encoding, so the two pairs are not interchangeable.
    /// </summary>
    public static byte[] UnicodestringToByte(string str)
    {
        return Encoding.Unicode.GetBytes(str);
    }
    public static string ByteToUnicodeString(byte[] byteArray)
    {
        return Encoding.Unicode.GetString(byteArray);
    }


    public static byte[] stringToByte(string str)
    {
        return Encoding.Default.GetBytes(str);
    }

    public static string ByteToString(byte[] byteArray)
    {
        return Encoding.Default.GetString(byteArray);
    }

    public static byte[] intToByte(int i)
    {
        // BitConverter uses the machine's byte order and yields 4 bytes; byteToInt reads the first
        // 4 back.
        byte[] bytes = BitConverter.GetBytes(i);
        return bytes;
    }

    public static int byteToInt(byte[] b)
    {
        int ss = BitConverter.ToInt32(b, 0);
        return ss;
    }

    public static byte[] floatToByte(float i)
    {
        byte[] bytes = BitConverter.GetBytes(i);
        return bytes;
    }

    public static float byteTofloat(byte[] b)
    {
        float ss = BitConverter.ToSingle(b, 0);
        return ss;
    }

    public static void WriteToFile(string fileName,byte[] data)
    {
        try
        {
            // FileMode.Create overwrites an existing file; any exception is only logged.
            FileStream fs2 = new FileStream(fileName, FileMode.Create);
            fs2.Write(data, 0, data.Length);
            fs2.Flush();
            fs2.Close();
        }
        catch
        {
            Debug.Log("写文件失败");
        }
      
    }

    /// <summary>
    /// data must already be allocated with at least the file's length; a missing file only logs and
    /// leaves data unchanged.
    /// </summary>
    public static void ReadFromFile(string fileName, ref byte[] data)
    {
        try
        {
            FileInfo info = new FileInfo(fileName);
            if (info.Exists)
            {
                FileStream file1 = new FileStream(fileName, FileMode.Open);
                file1.Read(data, 0, (int)info.Length);
                file1.Close();
            }
            else
            {
                Debug.Log("文件不存在");
            }
        }
        catch
        {
            Debug.Log("读文件失败");
        }
        
    }

    public static string Encrypt(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return input;
        }

        byte[] data = Encoding.UTF8.GetBytes(input); 
        MD5 md5 = MD5.Create();
        byte[] result = md5.ComputeHash(data);  
        // BitConverter.ToString gives hyphenated upper-case hex; removing hyphens and lowering
        // turns the 16-byte digest into 32 lower-case hex characters.
        string fileMd5 = BitConverter.ToString(result);
        fileMd5 = fileMd5.Replace("-","");
        return fileMd5.ToLower();

    }
}
