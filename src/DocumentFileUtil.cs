/*
 * Maps between document file classes, file type values and file extensions; anything not matched
 * by a more specific case falls back to plain text.
 */
using System;

namespace SelraRio
{
    public static class DocumentFileUtil
    {
        public static FileType GetFileType(DocumentFile df)
        {
            // The first matching test wins, so the order of these checks matters if either class
            // derives from the other.
            if(df is ConfigDocumentFile)
                return FileType.WebConfig;

            if(df is XmlDocumentFile)
                return FileType.XML;

            return FileType.Text;
        }

        public static DocumentFile CreateDocumentFile(FileType ft)
        {
            switch(ft)
            {
                case FileType.WebConfig:
                    return new ConfigDocumentFile();

                case FileType.XML:
                    return new XmlDocumentFile();

                case FileType.Text:
                // Text and any unknown enum value both produce a plain DocumentFile.
                default:
                    return new DocumentFile();
            }
        }

        public static FileType GetFileType(string extension)
        {
            // Leading dots are removed, so ".xml" and "xml" both give XML; the switch is case
            // sensitive, so "XML" or "Config" fall through to Text.
            extension = extension.TrimStart('.');

            switch(extension)
            {
                case "xml":
                    return FileType.XML;

                case "config":
                    return FileType.WebConfig;
            }

            return FileType.Text;
        }
    }
}
