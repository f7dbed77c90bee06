using System.IO;
using System.IO.Compression;

internal class StreamDecoder
{
    /// <summary>
    /// Reads two flags, a 16-bit length, that many masked bytes and a 4-byte key, then returns the
    /// rest of the input in a new stream.
    /// </summary>
    public static MemoryStream DecodeXorStream(Stream t)
    {
        BinaryReader binarytReader = new BinaryReader(t);
        // The first flag is read only to move past it.
        binarytReader.ReadBoolean();
        bool ci = binarytReader.ReadBoolean();
        int len = (int)binarytReader.ReadUInt16();
        byte[] buffer = new byte[len];
        binarytReader.Read(buffer, 0, len);
        byte[] key = new byte[4];
        binarytReader.Read(key, 0, 4);
        for (int num = 0; num < len; num++)
        {
            // Each byte is XORed with key byte num % 4, so byte 5 uses key[1].
            buffer[num] = (byte)(buffer[num] ^ key[num % 4]);
        }
        using (MemoryStream memoryStream = new MemoryStream(buffer, false))
        {
            using (BinaryReader binaryReader = new BinaryReader(memoryStream))
            {
                // The unmasked block is read as one length-prefixed string and then discarded.
                binaryReader.ReadString();
            }
        }
        MemoryStream resultStream = new MemoryStream();
        // When the second flag is set, the remainder goes through cl.dvo; otherwise it is copied
        // unchanged.
        if (ci)
        {
            cl.dvo(binarytReader.BaseStream, resultStream);
        }
        else
        {
            CopyStream(binarytReader.BaseStream, resultStream);
        }
        // Rewinding lets callers read from the start.
        resultStream.Position = 0L;
        return resultStream;
    }

    /// <summary>   Copies a Stream.  </summary>
    private static void CopyStream(Stream t, Stream output)
    {
        byte[] buffer = new byte[4096];
        int read;

        // Copies in 4096-byte chunks until Read returns zero.
        while ((read = t.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.Write(buffer, 0, read);
        }
    }

    internal static int MapCaseValue(int a)
    {
        // Subtracting 20 shifts the input, so 23 hits case 3 and returns -10; unlisted values such
        // as 21 return -1.
        switch (a - 20)
        {
            case 0:
                return -16;
            case 3:
                return -10;
            case 5:
                return -6;
            case 6:
                return -15;
            case 7:
                return -11;
            case 8:
                return -12;
            case 9:
                return -62;
            case 10:
                return -64;
            case 12:
                return -8;
            case 13:
                return -63;
            case 14:
                return -60;
            case 15:
                return -47930;
            case 16:
                return -61;
            case 19:
                return -59;
            default:
                return -1;
        }
    }
}
