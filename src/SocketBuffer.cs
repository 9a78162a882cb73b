/*
 * Gathers socket bytes in one growable array, cuts them into framed packets and passes each to the
 * handler MessageManager returns for its message id. Every packet opens with a 4-byte header: a
 * big-endian total length that counts the header, a crypt flag and a zip flag. Its body, once
 * inflated when zipped, starts with a big-endian message id. WriteBytes appends at the write index
 * under a lock, and Dispatch consumes whole packets from the read index. Dispatch then calls
 * DiscardReadBytes to compact once the array has grown.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using ICSharpCode.SharpZipLib.Zip.Compression;

public class SocketBuffer
{
    public SocketBuffer()
    {
        _buf = new byte[SOCKET_BUFF_SIZE];
    }

    public static readonly int SOCKET_BUFF_SIZE = 1024 * 60;
    public static readonly int PACKET_HEAD_SIZE = 4;

    //计算长度 最接近的2的n次
    private int FixLength(int length)
    {
        // Starts at 2 and then steps through 8, 16, 32, … (2 << a), returning the first value not
        // below length. For length 100 that is 128; 4 is never produced.
        int a = 2;
        int b = 2;

        while (b < length)
        {
            b = 2 << a;
            a++;
        }
        return b;
    }


    //大小端转换
    private byte[] flip(byte[] bytes)
    {
        // Reverses in place on little-endian hosts so BitConverter output becomes big-endian.
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytes);
            return bytes;
        }
        else
            return bytes;
    }


    //空间不足则扩充呗
    private int FixSizeAndReset(int currLen, int futureLen)
    {
        if (futureLen > currLen)
        {
            // Doubles the power size for the current length, and if the data still won't fit,
            // doubles the size for futureLen instead. For example, 61,440 growing to 63,000 gives
            // 65,536 × 2 = 131,072.
            int capacity = FixLength(currLen) * 2;
            if (futureLen > capacity)
                capacity = FixLength(futureLen) * 2;


            var newbytes = new byte[capacity];
            Array.Copy(_buf, 0, newbytes, 0, currLen);


            this._buf = new byte[capacity];
            this._buf = newbytes;
        }
        return futureLen;
    }

    //接收数据放到该缓冲区
    public void WriteBytes(byte[] bytes, int startIndex, int length)
    {
        lock (this)
        {
            // length acts as an end index, not a count: bytes[startIndex] up to bytes[length - 1]
            // are copied, and a non-positive span writes nothing.
            int countLen = length - startIndex;


            if (countLen <= 0)
                return;

            int dataleg = countLen + _writeIndex;
            int currentLen = _buf.Length;
            // check the buffer not over the buffer size.
            FixSizeAndReset(currentLen, dataleg);

            for (int w = _writeIndex, r = startIndex; w < dataleg; w++, r++)
            {
                _buf[w] = bytes[r];
            }

            _writeIndex = dataleg;
        }
    }

    public void WriteBytes(byte[] bytes, int length)
    {
        WriteBytes(bytes, 0, length);
    }

    public void WriteBytes(byte[] bytes)
    {
        WriteBytes(bytes, bytes.Length);
    }

    private byte[] Read(int startindex, int len)
    {
        byte[] bl = new byte[len];
        Array.Copy(_buf, startindex, bl, 0, len);

        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bl);
        }
        return bl;
    }

    public UInt16 ReadUshort(int startindex)
    {
        return BitConverter.ToUInt16(Read(startindex, 2), 0);
    }

    //读索引
    public void MarkReaderIndex(int len)
    {
        _readIndex = _readIndex + len;
    }

    public void DiscardReadBytes()
    {
        lock (this)
        {
            if (_readIndex <= 0)
                return;

            int count = ReadableBytes();

            byte[] newBytes;
            if (count > SOCKET_BUFF_SIZE)
            {
                newBytes = new byte[count];
            }
            else
            {
                newBytes = new byte[SOCKET_BUFF_SIZE];
            }

            // Moves the unread span to the front of a fresh array of max(count, 61,440) bytes,
            // then resets read to 0 and write to count. A grown buffer therefore drops back to the
            // default size when its unread data fits.
            Array.Copy(_buf, _readIndex, newBytes, 0, count);

            if (count > SOCKET_BUFF_SIZE)
            {
                _buf = new byte[count];
            }
            else
            {
                _buf = new byte[SOCKET_BUFF_SIZE];
            }

            _buf = newBytes;
            _readIndex = 0;
            _writeIndex = count;
        }
    }

    public int ReadableBytes()
    {
        return _writeIndex - _readIndex; // 数据长度
    }


    public void Dispatch()
    {
        int packCount = 0;
        while (true)
        {
            int len = ReadableBytes();

            // Stops when a header is not yet complete, or after Config.MAX_MESSAGE_FRAME + 1
            // packets because the count is tested before each packet. Leftover packets wait for
            // the next call.
            if (len < PACKET_HEAD_SIZE || packCount > Config.MAX_MESSAGE_FRAME) // 长度检测，没有完整的包是不会到这一步的
                break;

            int headLen = ReadUshort(_readIndex);

            int bodyLen = headLen - PACKET_HEAD_SIZE; // 包体长度



            // Needs the whole packet buffered; a header length of 4 or less also ends the loop,
            // leaving those bytes unread.
            if (len >= headLen && headLen > PACKET_HEAD_SIZE)
            {
                byte cryptFlag = _buf[_readIndex + 2];
                byte zipFlag = _buf[_readIndex + 3];//压缩

                // This branch tests zipFlag to decide whether to inflate the body.
                if (zipFlag != 0)     // 压缩
                {
                    // Inflates into a 0x10000-byte array and reads the id from its first two
                    // bytes. The whole array, including the id bytes and any zero tail, goes to
                    // the handler without the inflated length.
                    byte[] newbt = new byte[0x10000];

                    unzip.SetInput(_buf, _readIndex + PACKET_HEAD_SIZE, bodyLen);
                    int length = unzip.Inflate(newbt);

                    byte[] msgbt = new byte[2];
                    Array.Copy(newbt, 0, msgbt, 0, 2); // 此处消息号
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(msgbt);
                    }
                    UInt16 msgId = BitConverter.ToUInt16(msgbt, 0);

                    Dispatch_Msg(msgId, newbt);

                    unzip.Reset();
                }
                else
                {
                    UInt16 msgId = ReadUshort(_readIndex + PACKET_HEAD_SIZE);

                    // The handler gets the full body including its id bytes: a header length of 10
                    // gives bodyLen 6, whose first 2 bytes are the id.
                    byte[] bt = new byte[bodyLen];

                    Array.Copy(_buf, _readIndex + PACKET_HEAD_SIZE, bt, 0, bodyLen);

                    Dispatch_Msg(msgId, bt);
                }

                // Advances even when the handler failed, since Dispatch_Msg catches its
                // exceptions.
                MarkReaderIndex(headLen);
                packCount++;
            }
            else
                break;
        }

        // Compacts only after a write has grown the array; at the default size, consumed bytes
        // stay until the next growth.
        if(_buf.Length> SOCKET_BUFF_SIZE)
        {
            DiscardReadBytes();
        }
    }

    /// <summary>
    /// data feature
    /// 0|1 |    //  len

    /// 2 |    //  crypt

    /// 3 |    //  zip

    /// </summary>
	/// <param name="MsgBin">object want to send</param>
    public byte[] EncodePacketHead(byte[] MsgBin)
    {
        // Convert.ToUInt16 throws past 65,535, limiting bodies to 65,531 bytes. A 10-byte body
        // gives size 14, sent as 0x00 0x0E.
        UInt16 size = Convert.ToUInt16(MsgBin.Length + PACKET_HEAD_SIZE);

        byte[] headByte = flip(BitConverter.GetBytes(size)); // 大小端转换 g8 43 -- 43 g8
        byte cryptInt = 0;
        byte zipInt = 0;
        byte[] packBin = new byte[size];

        Array.Copy(headByte, 0, packBin, 0, 2);
        packBin[2] = cryptInt; // 不加密
        packBin[3] = zipInt; // 不压缩	 
        Array.Copy(MsgBin, 0, packBin, PACKET_HEAD_SIZE, MsgBin.Length);

        return packBin;
    }

    private void Dispatch_Msg(ushort msgId, byte[] data)
    {
        IProtocol msgPatch = null;

        // An unknown id or a thrown exception is only logged, and a null unmarshal result skips
        // Process and the panel check.
        Singleton<MessageManager>.instance.GetMsg(msgId, out msgPatch);

        if (msgPatch != null)
        {
            try
            {
                System.Object msgObj = null;
                msgObj = msgPatch.Unmarshal(data);
                if (msgObj != null)
                {
                    NGUIDebug.Log("Dispatch_Msg s2c:", msgObj.ToString());			//for log
                    msgPatch.Process(msgObj);
                    _handleDestroyWaitingPanel(msgId);
				}
            }
            catch (Exception)
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgid:", msgId.ToString(), " handle error ");
            }
        }
        else
        {
            NGUIDebug.Log("!!!!!!!! error: s2c  msgid:", msgId.ToString(), " no handle ");
        }
    }

    private void _handleDestroyWaitingPanel(int msgid)
    {
		// ReplyMsgID 0 means no reply is awaited. When the awaited id arrives, it is cleared and
		// panelWaiting is destroyed.
		if (Singleton<NetworkManager>.instance.ReplyMsgID == 0)
		{
			return;
		}
        if (msgid == Singleton<NetworkManager>.instance.ReplyMsgID)
        {
			Singleton<NetworkManager>.instance.ReplyMsgID = 0;
			Singleton<UIManager>.instance.DestroyUIPanel("panelWaiting");
        }
    }


    private byte[] _buf;    //byte[] buffer
    private int _readIndex;    //int indexRead
    private int _writeIndex;    //int indexWrite

    Inflater unzip = new Inflater();
}
