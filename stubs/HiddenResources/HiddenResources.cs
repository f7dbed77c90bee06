// Stand-in for the hidden lookups of BelraTix (StringResources, ResourceArrays and the stream
// decoder's half cl.dvo). The real tables and the real decoder are not part of the sources, so
// this file decodes nothing and returns no decoded value: a string lookup gives back its key as
// text, a number lookup gives zero, and cl.dvo writes nothing. What these values drive (texts,
// sizes, positions, the compressed payload) is not expected to look right.
using System.IO;

/// <summary>
/// Stand-in for the hidden string table: returns the key as it is.
/// </summary>
public static class StringResources
{
    public static string GetString(int id)
    {
        return id.ToString();
    }
}

/// <summary>
/// Stand-in for the hidden number table: returns zero.
/// </summary>
public static class ResourceArrays
{
    public static int GetIntValue(int index)
    {
        return 0;
    }

    public static float GetFloatValue(int index)
    {
        return 0f;
    }
}

/// <summary>
/// Stand-in for the decompressing half of StreamDecoder: it writes nothing to the destination.
/// </summary>
public static class cl
{
    public static void dvo(Stream source, Stream destination)
    {
    }
}
