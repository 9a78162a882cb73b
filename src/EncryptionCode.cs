/*
 * Round-trips a file through a single-byte XOR. produceEntryCode reads aaa.zip from the EntryCode
 * folder under Application.dataPath, encodes it and decodes it with the same key, and writes the
 * result as ccc.zip. Because XOR with one key undoes itself, the written bytes match the bytes
 * that were read. LoadFile and CreateFile are static helpers that log stack traces instead of
 * throwing. A null buffer passes through encode, decode and write without producing a file.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Security;


public class EncryptionCode : MonoBehaviour {
    private void Wake()
    {
    }

	 void Start () {
        StartCoroutine(produceEntryCode());
	}

    private IEnumerator produceEntryCode()
    {
        Debug.Log("Into: ");

        // Waits until the end of the first frame before any disk work starts.
        yield return new WaitForEndOfFrame();

        byte[] sourceBytes = LoadFile(Application.dataPath + "/EntryCode/", "aaa.zip");
    
        Debug.Log("-----------------------------------load----------------------------------");

        // Key 47 is 0x2F. A byte 0x41 becomes 0x41 ^ 0x2F = 0x6E, and decoding 0x6E with the same
        // key gives 0x41 back, so both calls must use the same key.
        byte[] bufferEncode = enCode(sourceBytes, 47);
        Debug.Log("-----------------------------------bufferEncode-----------------------------------");

        // deCode overwrites bufferEncode in place and returns that same array. After this line
        // bufferEncode and bufferDecode refer to one buffer, which holds the decoded bytes.
        byte[] bufferDecode = deCode(bufferEncode, 47);
        Debug.Log("-----------------------------------bufferDecode-----------------------------------");

        CreateFile(Application.dataPath + "/EntryCode/", "ccc.zip", bufferDecode);

        Debug.Log("cheack write:");




        Debug.Log("Complete Entry Code");


        bufferEncode = null;
        sourceBytes = null;
        bufferDecode = null;
        bufferEncode = null;
    }
	// Update is called once per frame
	public void Update () {
	
	}

    /// <summary>
    /// Writes the whole buffer to path + name. FileMode.Create replaces any existing file. The two
    /// strings are joined as they are, so path must end in a separator. A null buffer writes
    /// nothing, and failures to open or write are logged, not thrown.
    /// </summary>
    public static void CreateFile(string path, string name, byte[] bufArray)
    {
        if (bufArray == null)
        {
           return;
        }

        FileStream file = null;
        try
        {
            file = new FileStream(path + name, FileMode.Create);
            file.Seek(0, SeekOrigin.Begin);
            file.Write(bufArray, 0, bufArray.Length);
        }
        catch (Exception e)
        {
            Debug.LogError(e.StackTrace);
        }
        finally
        {
            
        }
        // The close sits after the try block, so an opened stream is closed whether or not the
        // write threw.
        if (file != null)
        {
            file.Close();
        }
        file = null;
    }

    /// <summary>
    /// Reads the file into an array sized from FileInfo.Length, using one Read call. If the length
    /// lookup or the open throws, the exception is logged and null is returned, so callers must
    /// accept null.
    /// </summary>
    public static byte[] LoadFile(string path, string name)
    {
        FileInfo fileInfo = null;
        FileStream fs = null;
        byte[] arrayByte = null;
        try
        {
            fileInfo = new FileInfo(path + name);

            long fsLen = fileInfo.Length;


            fs = new FileStream(path + name, FileMode.Open);
            arrayByte = new byte[fsLen];
	          fs.Read(arrayByte, 0, (int)fsLen);
        }
        catch (Exception e)
        {
            Debug.LogError(e.StackTrace);
        }
        finally
        {

        }
        if (fs != null)
        {
            fs.Close();
        }
        fs = null;
        fileInfo = null;
        return arrayByte;
    }


   

    /// <summary>
    /// Returns a new array and leaves the input untouched. Null input is logged and gives null, and
    /// an empty array gives an empty array.
    /// </summary>
    public static byte[] enCode(byte[] _codebuf, byte key)
    {
        if (_codebuf == null)
        {
            Debug.Log("EncryptionCode:: enCode / encode error!!!");

            return null;
        }


        byte[] encodeBufArray = new byte[_codebuf.Length];

        if (encodeBufArray != null)
        {

            for (int i = 0; i < encodeBufArray.Length; i++)
            {
                // XOR of two bytes already lies in 0..255, so the mask does not change the value
                // that is cast.
                encodeBufArray[i] = (byte)((_codebuf[i] ^ key) & 0xff);
            }
        }
        else
        {
            Debug.Log("EncryptionCode:: enCode / encodeBufArray is null!!!");

            return null;
        }

        return encodeBufArray;
    }



    /// <summary>
    /// Unlike enCode, this writes the result back into the given array and returns it, so the
    /// caller's encoded data is overwritten. Null input is logged and gives null.
    /// </summary>
    public static byte[] deCode(byte[] _encodebuf, byte key)
    {
        if (_encodebuf == null)
        {
            Debug.Log("EncryptionCode:: enCode / deCode error!!!");

            return null;
        }


        for (int i = 0; i < _encodebuf.Length; i++) 
        {
            byte bNew = (byte)((_encodebuf[i] ^ key) & 0xff);
    
               _encodebuf[i] = bNew;
        }



        return _encodebuf;
        
    }




}
