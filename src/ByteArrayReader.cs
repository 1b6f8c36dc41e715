  /*
   * Reads values in sequence from a byte array, advancing the public index cursor. Ints and shorts
   * are big-endian, floats are in native order, and strings are a short length followed by UTF-8
   * bytes.
   */
  using System;
  using System.Net;
  using System.Text;
  public class ByteArrayReader {
      public int index=0;
      byte[] data;
      public void SetData(byte[] data)
      {
          this.data=data;
          this.index=0;
      }
      public int ReadInt()
      {
          var ret=BitConverter.ToInt32(data,index);
          index+=4;
          // HostToNetworkOrder is a plain byte swap on little-endian hosts, so it also turns
          // big-endian input into host order. Example: bytes 00 00 01 02 give 258.
          return IPAddress.HostToNetworkOrder(ret);
      }
      public byte ReadByte()
      {
          var ret=data[index];
          ++index;
          return ret;
      }
      public short ReadShort()
      {
          var ret=BitConverter.ToInt16(data,index);
          index+=2;
          return IPAddress.HostToNetworkOrder(ret);
      }
      public float ReadFloat()
      {
          var ret=BitConverter.ToSingle(data,index);
          index+=4;
          return ret;
      }
      public string ReadUTF()
      {
          // The length prefix is a signed short, so it covers 0 to 32767 bytes.
          var length=ReadShort();
          var b=ReadBytes(length);
          return Encoding.UTF8.GetString(b);
      }
      public byte[] ReadBytes(int num)
      {
          var ret=new byte[num];
          Array.Copy(data,index,ret,0,num);
          index+=num;
          return ret;
      }
  }
