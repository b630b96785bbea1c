/*
 * Keeps a most-recent-first list of file entries, each a path with an alias or project name,
 * capped at Capacity. Add moves a matching path to the front or inserts a new one there, then
 * trims the oldest entries from the end. The type converter writes the list as the text ToString
 * produces and rebuilds it by replaying Add from the last entry to the first, so order, cap and
 * duplicate collapsing all come from Add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;


namespace SelraRio
{

   [Serializable]
   public struct RecentFileInfo
   {
      public readonly string Path;
      public readonly string AliasOrProjectName;

      public RecentFileInfo(string path, string aliasOrProjectName)
      {
         Path = path;
         AliasOrProjectName = aliasOrProjectName;
      }

      public override string ToString()
      {
         return String.Format("{0}, {1}", Path, AliasOrProjectName);
      }

      /// <summary>
      /// Two entries are equal when their paths match ignoring case, whatever their aliases, so
      /// "C:\A.xml" equals "c:\a.xml"; an object of another type goes to the default struct
      /// comparison.
      /// </summary>
      public override bool Equals(object obj)
      {
         if (obj != null && obj is RecentFileInfo)
         {
            return ((RecentFileInfo)obj).Path.ToLower() == this.Path.ToLower();
         }
         return base.Equals(obj);
      }

      public override int GetHashCode()
      {
         return base.GetHashCode();
      }
   }


   [Serializable]
   [TypeConverterAttribute(typeof(RecentFilesCollectionTypeConverter))]
   public class RecentFilesCollection
   {

      #region Fields (2) 

      private List<RecentFileInfo> m_RecentFiles = new List<RecentFileInfo>();
      private int m_Capacity = 5;

      #endregion Fields 

      #region Properties (3) 

      /// <summary>
      /// Lowering the value drops entries from the end, the oldest, at once; raising it keeps what
      /// is there.
      /// </summary>
      public int Capacity
      {
         get
         {
            return m_Capacity;
         }
         set
         {
            m_Capacity = value;
            Organize();
         }
      }

      public int Count
      {
         get
         {
            return m_RecentFiles.Count;
         }
      }

      public RecentFileInfo this[int i]
      {
         get
         {
            return m_RecentFiles[i];
         }
         // Writes the slot directly, with no duplicate check and no trimming.
         set
         {
            m_RecentFiles[i] = value;
         }
      }

      #endregion Properties 

      #region Methods (5) 

      /// <summary>
      /// A path match is moved to the front and replaced by the new item, so its alias is updated,
      /// and the count stays the same. Example: with [A, B, C] and a new c matching C, j=2 gives
      /// [A, B, B], j=1 gives [A, A, B], then slot 0 gets c: [c, A, B].
      /// </summary>
      public void Add(RecentFileInfo item)
      {
         bool found = false;
         if (m_RecentFiles.Count > 0)
         {
            for (int i = 0; i < m_RecentFiles.Count; i++)
            {
               if (m_RecentFiles[i].Equals(item))
               {
                  found = true;
                  for (int j = i; j > 0; j--)
                  {
                     m_RecentFiles[j] = m_RecentFiles[j - 1];
                  }
                  m_RecentFiles[0] = item;
                  break;
               }
            }
         }
         // Only a new path grows the list, so only here is the cap checked; with Capacity 5, a
         // sixth entry pushes the last one out.
         if (!found)
         {
            m_RecentFiles.Insert(0, item);
            Organize();
         }
      }

      public void Clear()
      {
         m_RecentFiles.Clear();
      }

      public IEnumerator<RecentFileInfo> GetEnumerator()
      {
         foreach (RecentFileInfo rfi in m_RecentFiles)
         {
            yield return rfi;
         }
      }

      public void RemoveAt(int index)
      {
         m_RecentFiles.RemoveAt(index);
      }

      /// <summary>
      /// Newest first, "; " between entries and none after the last; an empty list gives an empty
      /// string, which ConvertFrom reads back as an empty collection.
      /// </summary>
      public override string ToString()
      {
         if (m_RecentFiles.Count > 0)
         {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < m_RecentFiles.Count - 1; i++)
            {
               sb.Append(m_RecentFiles[i].ToString());
               sb.Append("; ");
            }
            sb.Append(m_RecentFiles[m_RecentFiles.Count - 1].ToString());
            return sb.ToString();
         }
         else
         {
            return String.Empty;
         }
      }

      private void Organize()
      {
         while (m_RecentFiles.Count > m_Capacity)
         {
            m_RecentFiles.RemoveAt(m_RecentFiles.Count - 1);
         }
      }

      #endregion Methods 

   }

   /// <summary>
   /// Stores a RecentFilesCollection as the text its ToString writes: "path, alias; path, alias".
   /// </summary>
   public class RecentFilesCollectionTypeConverter : TypeConverter
   {
      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      {
         return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
      }

      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
      {
         return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
      }

      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
      {
         if (destinationType == typeof(string))
         {
            return value.ToString();
         }
         return base.ConvertTo(context, culture, value, destinationType);
      }

      /// <summary>
      /// The entries are added oldest first, so the newest ends in front again. A path may hold
      /// ", ", so the alias starts after the last one. The stored setting comes back without the
      /// trailing space of a last entry that has no alias.
      /// </summary>
      public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
      {
         if (value is string)
         {
            RecentFilesCollection rfc = new RecentFilesCollection();
            string[] entries = ((string)value).Split(new string[] { "; " }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = entries.Length - 1; i >= 0; i--)
            {
               string entry = entries[i].EndsWith(",") ? entries[i] + " " : entries[i];
               // For "C:\a.xml, Proj" the last ", " is at 8, giving path "C:\a.xml" and alias
               // "Proj"; "C:\a.xml," padded to "C:\a.xml, " gives an empty alias. An entry with no
               // ", " gives -1 here and Substring throws.
               int comma = entry.LastIndexOf(", ");
               // Through Add, the rebuilt list keeps the default cap of 5 and a repeated path
               // collapses into one entry.
               rfc.Add(new RecentFileInfo(entry.Substring(0, comma), entry.Substring(comma + 2)));
            }
            return rfc;
         }
         return base.ConvertFrom(context, culture, value);
      }
   }
}
