// Stand-in for the shell-link reader package, which NuGet does not serve here. It holds only what
// the application discovery calls: Shortcut.ReadFromFile(path).LinkTargetIDList.Path, the target
// path read from a .lnk file's LinkTargetIDList (MS-SHLLINK), built from its shell items.
using System.Text;

namespace ShellLink;

public class Shortcut
{
    private const int HeaderSize = 0x4C;
    private const uint HasLinkTargetIDList = 0x1;

    public LinkTargetIDList LinkTargetIDList { get; private init; } = new(string.Empty);

    public static Shortcut ReadFromFile(string path)
    {
        var bytes = File.ReadAllBytes(path);
        if (bytes.Length < HeaderSize || BitConverter.ToUInt32(bytes, 0) != HeaderSize)
        {
            throw new FormatException($"{path} is not a shell link.");
        }

        if ((BitConverter.ToUInt32(bytes, 20) & HasLinkTargetIDList) == 0)
        {
            return new Shortcut();
        }

        // IDListSize, then ItemIDs, each led by its own size, up to the two-byte TerminalID.
        var end = HeaderSize + 2 + BitConverter.ToUInt16(bytes, HeaderSize);
        var builder = new StringBuilder();
        for (var offset = HeaderSize + 2; offset + 2 <= end;)
        {
            int size = BitConverter.ToUInt16(bytes, offset);
            if (size == 0)
            {
                break;
            }

            AppendItem(builder, bytes.AsSpan(offset, size));
            offset += size;
        }

        return new Shortcut { LinkTargetIDList = new(builder.ToString()) };
    }

    private static void AppendItem(StringBuilder builder, ReadOnlySpan<byte> item)
    {
        var classType = item[2] & 0x70;
        if (classType == 0x20)
        {
            // A volume item holds its drive, such as "C:\", in ASCII.
            builder.Append(ReadAnsi(item[3..]));
        }
        else if (classType == 0x30 && item.Length > 14)
        {
            // A file entry item: the primary (short) name, then extension blocks; the 0xBEEF0004
            // block holds the long name.
            var unicode = (item[2] & 0x04) != 0;
            var name = unicode ? ReadUnicode(item[14..]) : ReadAnsi(item[14..]);
            var nameEnd = 14 + (unicode ? (name.Length + 1) * 2 : name.Length + 1);
            var blockStart = nameEnd + (nameEnd % 2);
            if (blockStart + 8 <= item.Length && BitConverter.ToUInt32(item[(blockStart + 4)..]) == 0xBEEF0004)
            {
                name = ReadLongName(item[blockStart..]) ?? name;
            }

            if (builder.Length > 0 && builder[^1] != '\\')
            {
                builder.Append('\\');
            }

            builder.Append(name);
        }
    }

    private static string? ReadLongName(ReadOnlySpan<byte> block)
    {
        int version = BitConverter.ToUInt16(block[2..]);
        var offset = version switch
        {
            >= 9 => 46,
            8 => 42,
            7 => 38,
            >= 3 => 20,
            _ => 18
        };
        return offset < block.Length ? ReadUnicode(block[offset..]) : null;
    }

    private static string ReadAnsi(ReadOnlySpan<byte> bytes)
    {
        var length = bytes.IndexOf((byte)0);
        return Encoding.Latin1.GetString(length < 0 ? bytes : bytes[..length]);
    }

    private static string ReadUnicode(ReadOnlySpan<byte> bytes)
    {
        var length = 0;
        while (length + 1 < bytes.Length && (bytes[length] != 0 || bytes[length + 1] != 0))
        {
            length += 2;
        }

        return Encoding.Unicode.GetString(bytes[..length]);
    }
}

public record LinkTargetIDList(string Path);
