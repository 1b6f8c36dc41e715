  /*
   * Builds a byte array in the layout ByteArrayReader reads, appending to a growing list until
   * Finish copies it out.
   */
  using System;
  using System.Collections.Generic;
  using System.Net;
  using System.Text;
  public class ByteArrayWriter {
      List<byte> data=new List<byte>();
      public void WriteInt(int v)
      {
          v=IPAddress.HostToNetworkOrder(v);
          WriteBytes(BitConverter.GetBytes(v));
      }
      public void WriteByte(byte v)
      {
          data.Add(v);
      }
      public void WriteShort(short v)
      {
          v=IPAddress.HostToNetworkOrder(v);
          WriteBytes(BitConverter.GetBytes(v));
      }
      public void WriteFloat(float v)
      {
          WriteBytes(BitConverter.GetBytes(v));
      }
      public void WriteUTF(string v)
      {
          var bytes=Encoding.UTF8.GetBytes(v);
          WriteShort((short)bytes.Length);
          WriteBytes(bytes);
      }
      public void WriteBytes(byte[] v)
      {
          data.AddRange(v);
      }
      /// <summary>
      /// Prepends the big-endian count of bytes written so far, not counting the prefix itself.
      /// Example: after 10 bytes the prefix is 00 00 00 0A and the data grows to 14 bytes. Call it
      /// once, after the body and before Finish.
      /// </summary>
      public void WriteLength()
      {
          var all=BitConverter.GetBytes(IPAddress.HostToNetworkOrder(data.Count));
          for (var i = 0; i < all.Length; ++i)
          {
              data.Insert(i,all[i]);
          }
      }
      public byte[] Finish()
      {
          return data.ToArray();
      }
  }
