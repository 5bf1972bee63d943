/*
 * Maps image file extensions to GDI+ ImageFormat values in both directions. Lookups scan the
 * static FormatExtensions table in order and return the first match, or the caller's Default when
 * nothing matches. Some formats have two entries, JPEG and TIFF, so the order of that table
 * decides which extension comes back for them. FromData decodes the bytes into a temporary image
 * and looks up its RawFormat; FromFileName reduces a path to its extension first.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using Framework.Utils;

namespace Framework.Drawing
{
   public class CImageFormatFileExtension
   {
      /// <summary>
      /// Scans the whole table and returns true as soon as any entry's extension matches, using the
      /// project's InvariantCompare helper; false when the table holds no match.
      /// </summary>
      public static bool IsImageFileExtension(string Extension)
      {
         foreach (CImageFormatFileExtension lFormatExtension in FormatExtensions)
         {
            if (lFormatExtension.Extension.InvariantCompare(Extension))
            {
               return true;
            }
         }
         return false;
      }

      public CImageFormatFileExtension(ImageFormat Format, string Extension)
      {
         this.Format = Format;
         this.Extension = Extension;
      }

      public string Extension { get; set; }
      public ImageFormat Format { get; set; }

      /// <summary>
      /// Compares case-insensitively under the invariant culture, so ".PNG" finds Png. The
      /// extension must include its dot: "png" returns Default.
      /// </summary>
      public static CImageFormatFileExtension FromFileExtension(string Extension, CImageFormatFileExtension Default = null)
      {
         foreach (CImageFormatFileExtension lFormatExtension in FormatExtensions)
         {
            if (string.Equals(Extension, lFormatExtension.Extension, StringComparison.InvariantCultureIgnoreCase))
            {
               return lFormatExtension;
            }
         }

         return Default;
      }

      /// <summary>
      /// Matches on ImageFormat.Guid rather than object identity, so an ImageFormat read from a
      /// decoded image matches the static instances. Jpg and Tif come before Jpeg and Tiff in the
      /// table, so a JPEG gives ".jpg" and a TIFF gives ".tif".
      /// </summary>
      public static CImageFormatFileExtension FromFormat(ImageFormat Format, CImageFormatFileExtension Default = null)
      {
         foreach (CImageFormatFileExtension lFormatExtension in FormatExtensions)
         {
            if (lFormatExtension.Format.Guid == Format.Guid)
            {
               return lFormatExtension;
            }
         }

         return Default;
      }

      public static CImageFormatFileExtension FromData(byte[] Data, CImageFormatFileExtension Default = null)
      {
         // The decoded image exists only to read RawFormat and is disposed by the using block
         // before the result is returned.
         using (var lImage = CDrawingHelper.DataToImage(Data))
         {
            return FromFormat(lImage.RawFormat, Default);
         }
      }

      public static CImageFormatFileExtension FromFileName(string FileName, CImageFormatFileExtension Default = null)
      {
         // Path.GetExtension keeps the leading dot, which is the form the table stores, e.g.
         // "photo.Jpeg" gives ".Jpeg" and then the Jpeg entry.
         return FromFileExtension(Path.GetExtension(FileName), Default);
      }

      /// <summary>
      /// These are mutable public static fields. Any entry reassigned later will not be seen by
      /// FormatExtensions, which holds the instances that existed when it was built.
      /// </summary>
      public static CImageFormatFileExtension Bmp = new CImageFormatFileExtension(ImageFormat.Bmp, ".bmp");
      public static CImageFormatFileExtension Gif = new CImageFormatFileExtension(ImageFormat.Gif, ".gif");
      public static CImageFormatFileExtension Jpg = new CImageFormatFileExtension(ImageFormat.Jpeg, ".jpg");
      public static CImageFormatFileExtension Jpeg = new CImageFormatFileExtension(ImageFormat.Jpeg, ".jpeg");
      public static CImageFormatFileExtension Png = new CImageFormatFileExtension(ImageFormat.Png, ".png");
      public static CImageFormatFileExtension Tif = new CImageFormatFileExtension(ImageFormat.Tiff, ".tif");
      public static CImageFormatFileExtension Tiff = new CImageFormatFileExtension(ImageFormat.Tiff, ".tiff");
      public static CImageFormatFileExtension Icon = new CImageFormatFileExtension(ImageFormat.Icon, ".ico");
      public static CImageFormatFileExtension Wmf = new CImageFormatFileExtension(ImageFormat.Wmf, ".wmf");
      public static CImageFormatFileExtension Emf = new CImageFormatFileExtension(ImageFormat.Emf, ".emf");
      public static CImageFormatFileExtension Exif = new CImageFormatFileExtension(ImageFormat.Exif, ".exf");

      /// <summary>
      /// Static initializers run in text order, so this array must stay below the fields it lists;
      /// moved above them, it would be filled with nulls and every lookup would fail.
      /// </summary>
      public static CImageFormatFileExtension[] FormatExtensions = new CImageFormatFileExtension[] { Bmp, Gif, Jpg, Jpeg, Png, Tif, Tiff, Icon, Wmf, Emf, Exif };
   }
}
