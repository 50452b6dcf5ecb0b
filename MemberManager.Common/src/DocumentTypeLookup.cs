/*
 * Answers questions about uploaded files from their extension: which display document type they
 * are, which MIME type to send, whether they are permitted, and which leading byte patterns their
 * content should start with. All tables are keyed by a lowercase extension with its leading dot
 * and compared case-sensitively, so each public method normalizes its input before looking
 * anything up. Unknown extensions are handled differently per method: document-type lookup throws,
 * MIME lookup falls back to application/octet-stream, and the permitted check returns false.
 * IsPngImage is the only member that reads file content.
 */
using System.IO;

namespace MemberManager.Common;

public static class DocumentTypeLookup
{
    public const string JpegFileExtension = ".jpeg";
    public const string JpgFileExtension = ".jpg";
    public const string BmpFileExtension = ".bmp";
    public const string PngFileExtension = ".png";
    public const string GifFileExtension = ".gif";
    public const string TiffFileExtension = ".tiff";
    public const string WebpFileExtension = ".webp";
    public const string IcoFileExtension = ".ico";
    public const string PdfFileExtension = ".pdf";
    public const string WordDocxFileExtension = ".docx";
    public const string WordDocFileExtension = ".doc";
    public const string ExcelXlsxFileExtension = ".xlsx";
    public const string ExcelXlsFileExtension = ".xls";
    public const string EmailFileExtension = ".msg";
    public const string VCardFileExtension1 = ".vcf";
    public const string VCardFileExtension2 = ".vcard";
    public const string CsvFileExtension = ".csv";
    public const string TxtFileExtension = ".txt";

    public const string ImageDocumentType = "Image";
    public const string PdfDocumentType = "Pdf";
    public const string WordDocumentType = "Word Doc";
    public const string ExcelDocumentType = "Excel Doc";
    public const string CsvDocumentType = "CSV File";
    public const string EmailDocumentType = "Email";
    public const string VCardDocumentType = "VCard";
    public const string TextFileDocumentType = "Text File";
    public const string UnknownDocumentType = "Unknown";

    public const string JsonMimeType = "application/json";
    public const string PdfMimeType = "application/pdf";
    public const string TiffMimeType = "image/tiff";
    public const string JpgMimeType = "image/jpg";
    public const string JpegMimeType = "image/jpeg";
    public const string BitmapMimeType = "image/bmp";
    public const string GifMimeType = "image/gif";
    public const string PngMimeType = "image/png";
    public const string WebpMimeType = "image/webp";
    public const string IcoMimeType = "image/x-icon";
    public const string WordDocMimeType = "application/msword";
    public const string WordDocxMimeType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
    public const string ExcelXlsMimeType = "application/vnd.ms-excel";
    public const string ExcelXlsxMimeType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
    public const string EmailFileMimeType = "application/vnd.ms-outlook";
    public const string VCardMimeType = "text/vcard";
    public const string CsvFileMimeType = "text/csv";
    public const string TextFileMimeType = "text/plain";

    /// <summary>
    /// Expression-bodied, so each access builds a new list, and callers may change the result
    /// without affecting later reads. It holds the same 18 extensions as PermittedFileExtensions,
    /// in a different order.
    /// </summary>
    public static List<string> AllFileExtensions =>
    [
        JpegFileExtension, JpgFileExtension, BmpFileExtension, PngFileExtension, 
        GifFileExtension, TiffFileExtension, WebpFileExtension, IcoFileExtension, 
        PdfFileExtension, WordDocxFileExtension, WordDocFileExtension, ExcelXlsxFileExtension, 
        ExcelXlsFileExtension, EmailFileExtension, VCardFileExtension1, VCardFileExtension2, 
        CsvFileExtension, TxtFileExtension
    ];

    /// <summary>
    /// Also rebuilt on every access. Its 18 values are the 17 distinct MIME types reachable through
    /// FileExtensionMimeTypes (both vCard extensions share one) plus JSON, which no extension maps
    /// to.
    /// </summary>
    public static List<string> AllMimeTypes =>
    [
        JsonMimeType, PdfMimeType, TiffMimeType, JpgMimeType, JpegMimeType, BitmapMimeType, 
        GifMimeType, PngMimeType, WebpMimeType, IcoMimeType, WordDocMimeType, WordDocxMimeType, 
        ExcelXlsMimeType, ExcelXlsxMimeType, EmailFileMimeType, VCardMimeType, CsvFileMimeType, TextFileMimeType
    ];

    /// <summary>
    /// Uses the default case-sensitive string comparer, so keys must be looked up lowercase with
    /// the dot. GetDocumentTypeFromFileName checks a key against FileSignatureDictionary and then
    /// indexes this table, so the two must hold the same keys or that indexer throws
    /// KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<string, string> FileExtensionDocumentTypes = new()
    {
        { JpegFileExtension, ImageDocumentType },
        { JpgFileExtension, ImageDocumentType },
        { BmpFileExtension, ImageDocumentType },
        { PngFileExtension, ImageDocumentType },
        { GifFileExtension, ImageDocumentType },
        { TiffFileExtension, ImageDocumentType },
        { WebpFileExtension, ImageDocumentType },
        { IcoFileExtension, ImageDocumentType },
        { PdfFileExtension, PdfDocumentType },
        { WordDocxFileExtension, WordDocumentType },
        { WordDocFileExtension, WordDocumentType },
        { ExcelXlsxFileExtension, ExcelDocumentType },
        { ExcelXlsFileExtension, ExcelDocumentType },
        { EmailFileExtension, EmailDocumentType },
        { VCardFileExtension1, VCardDocumentType },
        { VCardFileExtension2, VCardDocumentType },
        { CsvFileExtension, CsvDocumentType },
        { TxtFileExtension, TextFileDocumentType }
    };

    /// <summary>
    /// Case-sensitive like the other tables; .jpg and .jpeg resolve to different MIME strings,
    /// image/jpg and image/jpeg.
    /// </summary>
    public static readonly Dictionary<string, string> FileExtensionMimeTypes = new()
    {
        { PdfFileExtension, PdfMimeType },
        { TiffFileExtension, TiffMimeType },
        { GifFileExtension, GifMimeType },
        { PngFileExtension, PngMimeType },
        { BmpFileExtension, BitmapMimeType },
        { JpgFileExtension, JpgMimeType },
        { JpegFileExtension, JpegMimeType },
        { WebpFileExtension, WebpMimeType },
        { IcoFileExtension, IcoMimeType },
        { WordDocFileExtension, WordDocMimeType },
        { WordDocxFileExtension, WordDocxMimeType },
        { ExcelXlsFileExtension, ExcelXlsMimeType },
        { ExcelXlsxFileExtension, ExcelXlsxMimeType },
        { EmailFileExtension, EmailFileMimeType },
        { VCardFileExtension1, VCardMimeType },
        { VCardFileExtension2, VCardMimeType },
        { CsvFileExtension, CsvFileMimeType },
        { TxtFileExtension, TextFileMimeType }
    };

    /// <summary>
    /// Membership list read by IsPermittedFileExtension, which converts its input to a lowercase
    /// dotted form before searching here.
    /// </summary>
    public static readonly string[] PermittedFileExtensions = 
    [
        JpegFileExtension, JpgFileExtension, BmpFileExtension, PngFileExtension, GifFileExtension,
        TiffFileExtension, WebpFileExtension, IcoFileExtension, PdfFileExtension, WordDocFileExtension, 
        WordDocxFileExtension, ExcelXlsFileExtension, ExcelXlsxFileExtension, EmailFileExtension, VCardFileExtension1, 
        VCardFileExtension2, CsvFileExtension, TxtFileExtension
    ];

    /// <summary>
    /// Each extension maps to a list of leading-byte patterns, and content matches if it starts
    /// with any one of them. CSV and text files have empty lists, so there is nothing to match for
    /// them. Some lists are identical (.doc, .xls and .msg; .docx and .xlsx), so a byte match alone
    /// cannot separate those types and the extension has to decide. The key set also serves as the
    /// known-extension check in GetDocumentTypeFromFileName.
    /// </summary>
    public static readonly Dictionary<string, List<byte[]>> FileSignatureDictionary = new()
    {
        { JpegFileExtension, [[0xFF, 0xD8, 0xFF]] },
        { JpgFileExtension, [[0xFF, 0xD8, 0xFF]] },
        { GifFileExtension, [[0x47, 0x49, 0x46, 0x38]] },
        { PngFileExtension, [[0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A]] },
        { BmpFileExtension, [[0x42, 0x4D]] },
        {
            TiffFileExtension, 
            [
                [0x49, 0x20, 0x49],
                [0x49, 0x49, 0x2A, 0x00],
                [0x4D, 0x4D, 0x00, 0x2A],
                [0x4D, 0x4D, 0x00, 0x2B]
            ]
        },
        { PdfFileExtension, [[0x25, 0x50, 0x44, 0x46]] },
        { WebpFileExtension, [[0x52, 0x49, 0x46]] },
        { IcoFileExtension, [[0x00, 0x00, 0x01, 0x00]] },
        { WordDocFileExtension, [[0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1]] },
        { WordDocxFileExtension, [[0x50, 0x4B, 0x03, 0x04]] },
        { ExcelXlsFileExtension, [[0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1]] },
        { ExcelXlsxFileExtension, [[0x50, 0x4B, 0x03, 0x04]] },
        { EmailFileExtension, [[0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1]] },
        { VCardFileExtension1, [[0x42, 0x45, 0x47, 0x49, 0x4E, 0x3A, 0x56, 0x43]] },
        { VCardFileExtension2, [[0x42, 0x45, 0x47, 0x49, 0x4E, 0x3A, 0x56, 0x43]] },
        { CsvFileExtension, [] },
        { TxtFileExtension, [] }
    };

    public static string GetDocumentTypeFromFileName(string fileName)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(fileName);

        // For "Report.PDF" this yields ".pdf" and finally "Pdf". For "archive" or "notes."
        // GetExtension returns an empty string, which the next check rejects.
        string fileExtension = Path.GetExtension(fileName).ToLowerInvariant();
        if (string.IsNullOrWhiteSpace(fileExtension))
        {
            throw new ArgumentException("Provided file name has no file extension.", nameof(fileName));
        }

        // An extension missing from the tables, such as ".zip", raises NotSupportedException here;
        // UnknownDocumentType is never returned by this method.
        if (!FileSignatureDictionary.Keys.Contains(fileExtension))
        {
            throw new NotSupportedException(fileExtension + " is not a known file type.");
        }

        return FileExtensionDocumentTypes[fileExtension];
    }

    public static string GetMimeTypeForFileExtension(string fileExtension)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(fileExtension, nameof(fileExtension));

        fileExtension = fileExtension.TrimStart('.');
        string dottedFileExtension = "." + fileExtension;
        // No case folding happens here: "pdf" and ".pdf" both become ".pdf" and resolve to
        // application/pdf, but "PDF" becomes ".PDF" and falls back to application/octet-stream.
        // All leading dots are trimmed, so "..pdf" also works.
        if (!FileExtensionMimeTypes.Keys.Contains(dottedFileExtension))
        {
            return "application/octet-stream";
        }

        return FileExtensionMimeTypes[dottedFileExtension];
    }

    public static string GetMimeTypeFromFileName(string fileName)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(fileName, nameof(fileName));

        string fileExtension = Path.GetExtension(fileName).ToLower();
        // Unlike an unknown extension, which gets the fallback, a name with no extension throws.
        // The extension is lowercased here so the case-sensitive lookup can match "photo.PNG".
        if (string.IsNullOrWhiteSpace(fileExtension))
        {
            throw new ArgumentException("Provided file name has no file extension.", nameof(fileName));
        }
        
        return GetMimeTypeForFileExtension(fileExtension);
    }

    public static bool IsPermittedFileType(string fileName)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(fileName, nameof(fileName));

        // Path.GetExtension returns an empty string for a name like "README", and
        // IsPermittedFileExtension then throws ArgumentException instead of returning false.
        return IsPermittedFileExtension(Path.GetExtension(fileName));
    }

    public static bool IsPermittedFileExtension(string fileExtension)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(fileExtension);
        
        fileExtension = "." + fileExtension.TrimStart('.').ToLowerInvariant();
        return PermittedFileExtensions.Contains(fileExtension);
    }

    public static bool IsPngImage(byte[] imageBytes)
    {
        if (imageBytes == null || !imageBytes.Any())
        {
            return false;
        }

        // Compares the first bytes with each PNG signature; Take yields fewer bytes when the array
        // is shorter, so a 5-byte array fails the 8-byte signature and the method returns false.
        return FileSignatureDictionary[PngFileExtension].Any(signature =>
            imageBytes.Take(signature.Length).SequenceEqual(signature));
    }
}
