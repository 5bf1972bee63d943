/*
 * Static GDI+ helpers for fitting, resizing, cropping, recoloring, annotating, joining and
 * serializing images, plus screen capture that corrects for Windows display scaling. Most resize
 * paths go through GetIsotrophicImageSize, which computes an aspect-preserving fit, and then
 * ResizeImage, which redraws onto a new Bitmap using the high-quality settings from
 * CreateGraphicsFromImage. Screen captures read the scaling factor from device caps, capture each
 * rectangle, merge them with JoinImages and can encode the result as PNG. Byte-array conversions
 * pass through MemoryStream. Several methods may return the very instance they were given, so
 * callers must compare references before disposing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Framework.Utils;

namespace Framework.Drawing
{
   public class CDrawingHelper
   {
      /// <summary>
      /// Index values passed to GetDeviceCaps; only the two heights needed for the scaling factor
      /// are listed.
      /// </summary>
      public enum DeviceCap
      {
         /// <summary>
         /// Logical vertical resolution of the screen in pixels
         /// </summary>
         VERTRES = 10,

         /// <summary>
         /// Physical vertical resolution of the desktop in pixels
         /// </summary>
         DESKTOPVERTRES = 117,
         // http://pinvoke.net/default.aspx/gdi32/GetDeviceCaps.html
      }

      /// <summary>
      /// Lets the process declare its DPI awareness with a PROCESS_DPI_AWARENESS level; the int
      /// result is the HRESULT from shcore.
      /// </summary>
      [DllImport("shcore.dll")]
      public static extern int SetProcessDpiAwareness(PROCESS_DPI_AWARENESS value);

      /// <summary>
      /// Reads one capability, selected by a DeviceCap index, from a device context handle.
      /// </summary>
      [DllImport("gdi32.dll")]
      public static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

      /// <summary>
      /// FromHwnd(IntPtr.Zero) gives a Graphics for the whole screen. Example: a physical height of
      /// 1620 over a logical height of 1080 rounds to 1.5, which is returned as 150 when Percentage
      /// is true and as 1.5 otherwise. An unscaled display gives 100 or 1.
      /// </summary>
      public static double GetWindowsScreenScalingFactor(bool Percentage = true)
      {
         //Create a Graphics object from the current windows handle
         using(Graphics GraphicsObject = Graphics.FromHwnd(IntPtr.Zero))
         {
            //Get a pointer to the current Graphics object's HDC (device context)
            IntPtr Dc = GraphicsObject.GetHdc();
            // While the HDC is held, the Graphics object cannot be used for GDI+ drawing, so the
            // release sits in finally and runs even if GetDeviceCaps throws.
            try
            {
               //Get the logical height of the screen in pixels from the current HDC
               int LogicalScreenHeight = GetDeviceCaps(Dc, (int)DeviceCap.VERTRES);
               //Get the physical height of the screen in pixels
               double PhysicalScreenHeight = GetDeviceCaps(Dc, (int)DeviceCap.DESKTOPVERTRES);
               //The scaling factor is the physical height of the screen divided by the logical height
               double ScreenScalingFactor = Math.Round(PhysicalScreenHeight / LogicalScreenHeight, 2);

               if(Percentage)
               {
                  // Rounding happens before this step, so the percentage is a whole or near-whole
                  // number, e.g. 1.25 becomes 125.
                  ScreenScalingFactor *= 100;
               }

               return ScreenScalingFactor;
            }
            finally
            {
               //Always release the HDC to prevent system resource leaks
               GraphicsObject.ReleaseHdc(Dc);
            }
         }
      }

      /// <summary>
      /// Returns a Graphics bound to the image with high-quality compositing, bicubic interpolation
      /// and anti-aliasing. ResizeImage and CropImage draw through it so their scaled output is
      /// smoothed. The caller must dispose the result.
      /// </summary>
      public static Graphics CreateGraphicsFromImage(Image Image)
      {
         Graphics lGraphics = Graphics.FromImage(Image);

         lGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
         lGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
         lGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

         return lGraphics;
      }

      /// <summary>
      /// Scales ImageSize uniformly by the smaller of the width and height ratios, so the result
      /// fits inside Size without distortion. Example: 400x200 into 100x100 gives ratios 0.25 and
      /// 0.5; 0.25 is chosen and 100x50 is returned. It also enlarges: 50x50 into 100x100 returns
      /// 100x100.
      /// </summary>
      public static SizeF GetIsotrophicImageSize(SizeF ImageSize, SizeF Size)
      {
         SizeF lSize = new SizeF(ImageSize.Width, ImageSize.Height);

         float lRatio = Math.Min(Size.Width / lSize.Width, Size.Height / lSize.Height);

         lSize.Width *= lRatio;
         lSize.Height *= lRatio;

         return lSize;
      }

      /// <summary>
      /// Dividing pixel counts by DPI gives the physical aspect ratio, which differs from the pixel
      /// ratio only when horizontal and vertical resolutions differ. The result comes out in Size's
      /// units. Example: 960x480 at 96 DPI becomes 10x5, and fitting that into 16x16 with ratio 1.6
      /// yields 16x8.
      /// </summary>
      public static SizeF GetIsotrophicImageSize(Image Image, SizeF Size)
      {
         return GetIsotrophicImageSize(new SizeF(
                Image.Width / Image.HorizontalResolution,
                Image.Height / Image.VerticalResolution), Size);
      }

      /// <summary>
      /// Fits the image into the rectangle's size; the rectangle's position plays no part.
      /// </summary>
      public static SizeF GetIsotrophicImageSize(Image Image, RectangleF Rect)
      {
         return GetIsotrophicImageSize(Image, Rect.Size);
      }

      /// <summary>
      /// Stretches the whole source onto a new Width x Height bitmap without preserving aspect
      /// ratio. A resolution of 0 or less keeps the source's DPI. The caller owns the returned
      /// bitmap.
      /// </summary>
      public static Image ResizeImage(Image Image, int Width, int Height, float HorizontalResolution = 0, float VerticalResolution = 0)
      {
         Bitmap lResultImage = new Bitmap(Width, Height);

         lResultImage.SetResolution(
            HorizontalResolution > 0 ? HorizontalResolution : Image.HorizontalResolution,
            VerticalResolution > 0 ? VerticalResolution : Image.VerticalResolution);

         using(Graphics lGraphics = CreateGraphicsFromImage(lResultImage))
         {
            lGraphics.DrawImage(Image, 0, 0, lResultImage.Width, lResultImage.Height);
         }

         return lResultImage;
      }

      /// <summary>
      /// With Scale true, Size is first replaced by an aspect-preserving fit, and the float result
      /// is truncated to int, so 16x8.9 becomes 16x8. With Scale false the image is stretched to
      /// exactly Size.
      /// </summary>
      public static Image GetThumbnailImage(Image Image, SizeF Size, bool Scale = true, float HorizontalResolution = 0, float VerticalResolution = 0)
      {
         if(Scale)
         {
            Size = GetIsotrophicImageSize(Image, Size);
         }

         return ResizeImage(Image, (int)Size.Width, (int)Size.Height, HorizontalResolution, VerticalResolution);
      }

      /// <summary>
      /// Images no larger than 16x16 come back as the same instance. Larger ones become a new
      /// fitted thumbnail, e.g. a 32x24 image at equal DPI becomes 16x12.
      /// </summary>
      public static Image GetSmallImage(Image Image)
      {
         if(Image.Size.Width > 16 || Image.Size.Height > 16)
         {
            Image = GetThumbnailImage(Image, new Size(16, 16));
         }

         return Image;
      }

      /// <summary>
      /// Applies the same 16-pixel limit to icons, fitting on Icon.Size in pixels. The Icon(Icon,
      /// Size) constructor looks for the stored version of the icon that best matches the requested
      /// size.
      /// </summary>
      public static Icon GetSmallIcon(Icon Icon)
      {
         if(Icon.Size.Width > 16 || Icon.Size.Height > 16)
         {
            Icon = new Icon(Icon, GetIsotrophicImageSize(Icon.Size, new Size(16, 16)).ToSize());
         }

         return Icon;
      }

      /// <summary>
      /// Returns false when the image already fits within the limits; Result then still points at
      /// Buffer and the width and height are left untouched. A maximum of 0 or less disables the
      /// limit for that dimension. Otherwise the image is fitted, re-encoded in its source format,
      /// and Result and both dimensions are filled. Example: 2000x1000 with maxima 500x500 gives
      /// 500x250. Data that is not a valid image makes Image.FromStream throw.
      /// </summary>
      public static bool GetThumbnailImage(byte[] Buffer, int MaxWidth, int MaxHeight, ref byte[] Result, ref int ResultWidth, ref int ResultHeight, float HorizontalResolution = 0, float VerticalResolution = 0)
      {
         Result = Buffer;

         using(MemoryStream lStream = new MemoryStream(Buffer))
         using(Image lImage = Image.FromStream(lStream))
         {
            // && binds tighter than ||, so this reads as "width limit exceeded" or "height limit
            // exceeded".
            if(MaxWidth > 0 && lImage.Width > MaxWidth || MaxHeight > 0 && lImage.Height > MaxHeight)
            {
               // An unset limit is replaced by the image's own pixel size, so that limit never
               // constrains the fit.
               SizeF lSize = GetIsotrophicImageSize(lImage, new SizeF(MaxWidth > 0 ? MaxWidth : lImage.Width, MaxHeight > 0 ? MaxHeight : lImage.Height));

               using(MemoryStream lResultStream = new MemoryStream())
               {
                  using(Image lResult = ResizeImage(lImage, (int)lSize.Width, (int)lSize.Height, HorizontalResolution, VerticalResolution))
                  {
                     // Saving with the decoded RawFormat keeps the original encoding, so a JPEG
                     // stays a JPEG.
                     lResult.Save(lResultStream, lImage.RawFormat);

                     Result = lResultStream.ToArray();
                     ResultWidth = lResult.Width;
                     ResultHeight = lResult.Height;
                     return true;
                  }
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Convenience overload that discards the resulting width and height.
      /// </summary>
      public static bool GetThumbnailImage(byte[] Buffer, int MaxWidth, int MaxHeight, ref byte[] Result, float HorizontalResolution = 0, float VerticalResolution = 0)
      {
         int lResultWidth = 0;
         int lResultHeight = 0;
         return GetThumbnailImage(Buffer, MaxWidth, MaxHeight, ref Result, ref lResultWidth, ref lResultHeight, HorizontalResolution, VerticalResolution);
      }

      /// <summary>
      /// Scale fits the image to Rect; otherwise the image's pixel size is used. With Tile, copies
      /// are laid column by column starting 1 unit in from Rect's top-left corner. They continue
      /// while the start position is still inside Rect, so the last row or column can extend past
      /// Rect unless the Graphics is clipped.
      /// </summary>
      public static void PaintImage(Graphics Graph, Image Image, RectangleF Rect, bool Scale, bool Tile)
      {
         SizeF lImageSize = Image.Size;

         if(Scale)
         {
            lImageSize = GetIsotrophicImageSize(Image, Rect);
         }

         if(!Tile)
         {
            // Centers the single copy: a 100x50 rect and a 40x20 image draw at Rect.X + 30, Rect.Y
            // + 15.
            Graph.DrawImage(Image, Rect.X + (Rect.Width - lImageSize.Width) / 2, Rect.Y + (Rect.Height - lImageSize.Height) / 2, lImageSize.Width, lImageSize.Height);
         }
         else
         {
            float lX = 1;
            while(lX < Rect.Width)
            {
               float lY = 1;
               while(lY < Rect.Height)
               {
                  Graph.DrawImage(Image, Rect.X + lX, Rect.Y + lY, lImageSize.Width, lImageSize.Height);

                  lY = lY + lImageSize.Height;
               }
               lX = lX + lImageSize.Width;
            }
         }
      }

      /// <summary>
      /// Copies the Rect region of the source, in pixels, to the top-left of a new bitmap of Rect's
      /// size and keeps the source DPI. Parts of Rect that lie outside the source stay transparent
      /// in the new bitmap.
      /// </summary>
      public static Image CropImage(Image Image, Rectangle Rect)
      {
         Bitmap lCroppedImage = new Bitmap(Rect.Size.Width, Rect.Size.Height);
         lCroppedImage.SetResolution(Image.HorizontalResolution, Image.VerticalResolution);

         using(Graphics lGraphics = CDrawingHelper.CreateGraphicsFromImage(lCroppedImage))
         {
            lGraphics.DrawImage(Image, 0, 0, Rect, GraphicsUnit.Pixel);
         }

         return lCroppedImage;
      }

      /// <summary>
      /// Crops from the top-left corner of the source.
      /// </summary>
      public static Image CropImage(Image Image, int Width, int Height)
      {
         return CropImage(Image, new Rectangle(0, 0, Width, Height));
      }

      /// <summary>
      /// Reads every pixel with GetPixel to find the bounding box of pixels that are not pure
      /// white, ignoring alpha, then copies that box into a new bitmap. Example: content at x
      /// 10..19 and y 5..9 yields a 10x5 result.
      /// </summary>
      public static Bitmap CropWhiteSpaces(Bitmap Image)
      {
         int lX = Image.Width;
         int lY = Image.Height;
         int lX1 = 0;
         int lY1 = 0;
         for(int X = 0; X < Image.Width; X++)
         {
            for(int Y = 0; Y < Image.Height; Y++)
            {
               Color pixel = Image.GetPixel(X, Y);
               if(pixel.R != 255 || pixel.G != 255 || pixel.B != 255)
               {
                  lX = Math.Min(lX, X);
                  lY = Math.Min(lY, Y);
                  lX1 = Math.Max(lX1, X);
                  lY1 = Math.Max(lY1, Y);
               }
            }
         }

         // When no pixel is non-white, both maxima stay 0 and the same instance is returned
         // uncropped.
         if(lX1 == 0 && lY1 == 0)
         {
            return Image;
         }

         // The + 1 is needed because the bounds are inclusive pixel indices.
         int lWidth = lX1 - lX + 1;
         int lHeight = lY1 - lY + 1;
         Bitmap lResult = new Bitmap(lWidth, lHeight);

         using(Graphics g = Graphics.FromImage(lResult))
         {
            g.DrawImage(Image, new Rectangle(0, 0, lWidth, lHeight), new Rectangle(lX, lY, lWidth, lHeight), GraphicsUnit.Pixel);
         }

         return lResult;
      }

      /// <summary>
      /// Null data gives null. If decoding fails, the exception is rethrown when ThrowException is
      /// true and null is returned otherwise.
      /// </summary>
      public static Image DataToImage(byte[] Data, bool ThrowException = true)
      {
         if(Data == null)
         {
            return null;
         }

         try
         {
            // The image reads from its stream for as long as it lives, so the stream stays open.
            return Image.FromStream(new MemoryStream(Data));
         }
         catch
         {
            if(ThrowException)
            {
               throw;
            }

            return null;
         }
      }

      /// <summary>
      /// A null Format encodes with the image's own RawFormat. Null input and errors follow the
      /// same rules as DataToImage.
      /// </summary>
      public static byte[] ImageToData(Image Image, ImageFormat Format, bool ThrowException = true)
      {
         if(Image == null)
         {
            return null;
         }

         try
         {
            using(MemoryStream lStream = new MemoryStream())
            {
               Image.Save(lStream, Format ?? Image.RawFormat);

               return lStream.ToArray();
            }
         }
         catch
         {
            if(ThrowException)
            {
               throw;
            }

            return null;
         }
      }

      /// <summary>
      /// Encodes in the image's own RawFormat.
      /// </summary>
      public static byte[] ImageToData(Image Image, bool ThrowException = true)
      {
         return ImageToData(Image, null, ThrowException);
      }

      /// <summary>
      /// A missing file yields null. The pixels are copied into a new Bitmap, so the file lock that
      /// Image.FromFile holds is released when the original is disposed on return.
      /// </summary>
      public static Image LoadImageFromFile(string FileName)
      {
         if(!File.Exists(FileName))
         {
            return null;
         }

         using(Image lOriginalImage = Image.FromFile(FileName))
         {
            Bitmap lImage = new Bitmap(lOriginalImage.Width, lOriginalImage.Height);
            lImage.SetResolution(lOriginalImage.HorizontalResolution, lOriginalImage.VerticalResolution);

            using(Graphics g = Graphics.FromImage(lImage))
            {
               g.DrawImage(lOriginalImage, 0, 0);
            }
            return lImage;
         }
      }

      /// <summary>
      /// Under the matrix, each of the R, G and B outputs is 0.5R + 0.5G + 0.5B. Pure red (255,0,0)
      /// becomes a gray of about 128, mid-gray 100 becomes 150, and white clamps at 255. The fourth
      /// row passes alpha through unchanged.
      /// </summary>
      public static Bitmap ConvertToGrayscale(Image Image)
      {
         Bitmap lImage = new Bitmap(Image.Width, Image.Height);

         using(Graphics lGraphics = Graphics.FromImage(lImage))
         {
            ColorMatrix lColorMatrix = new ColorMatrix(new float[][] {
                        new float[] {0.5f, 0.5f, 0.5f, 0, 0},
                        new float[] {0.5f, 0.5f, 0.5f, 0, 0},
                        new float[] {0.5f, 0.5f, 0.5f, 0, 0},
                        new float[] {0,    0,    0,    1, 0, 0},
                        new float[] {0,    0,    0,    0, 1, 0},
                        new float[] {0,    0,    0,    0, 0, 1} });

            ImageAttributes lImageAttributes = new ImageAttributes();
            lImageAttributes.SetColorMatrix(lColorMatrix);
            lGraphics.DrawImage(Image,
                new Rectangle(0, 0, Image.Width, Image.Height),
                0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, lImageAttributes);
         }

         return lImage;
      }

      /// <summary>
      /// Matches on Guid and returns the corresponding static ImageFormat instance, which carries a
      /// readable ToString and compares equal by reference with the named formats. Formats that are
      /// not listed are returned unchanged.
      /// </summary>
      public static ImageFormat GetNamedImageFormat(ImageFormat RawFormat)
      {
         if(RawFormat.Guid == ImageFormat.Bmp.Guid)
         {
            return ImageFormat.Bmp;
         }
         else if(RawFormat.Guid == ImageFormat.Emf.Guid)
         {
            return ImageFormat.Emf;
         }
         else if(RawFormat.Guid == ImageFormat.Exif.Guid)
         {
            return ImageFormat.Exif;
         }
         else if(RawFormat.Guid == ImageFormat.Gif.Guid)
         {
            return ImageFormat.Gif;
         }
         else if(RawFormat.Guid == ImageFormat.Icon.Guid)
         {
            return ImageFormat.Icon;
         }
         else if(RawFormat.Guid == ImageFormat.Jpeg.Guid)
         {
            return ImageFormat.Jpeg;
         }
         else if(RawFormat.Guid == ImageFormat.MemoryBmp.Guid)
         {
            return ImageFormat.MemoryBmp;
         }
         else if(RawFormat.Guid == ImageFormat.Png.Guid)
         {
            return ImageFormat.Png;
         }
         else if(RawFormat.Guid == ImageFormat.Tiff.Guid)
         {
            return ImageFormat.Tiff;
         }
         else if(RawFormat.Guid == ImageFormat.Wmf.Guid)
         {
            return ImageFormat.Wmf;
         }
         else
         {
            return RawFormat;
         }
      }

      /// <summary>
      /// Adds the signed offset in int and clamps the sum to 0..255, e.g. 250 + 10 gives 255 and 5
      /// - 10 gives 0.
      /// </summary>
      public static byte BrightenColor(byte Color, sbyte Brightness)
      {
         int lResult = Color + Brightness;

         if(lResult < 0)
         {
            lResult = 0;
         }

         if(lResult > 255)
         {
            lResult = 255;
         }

         return (byte)lResult;
      }

      /// <summary>
      /// Applies the offset to R, G and B. The three-argument FromArgb makes the result fully
      /// opaque, dropping the input alpha.
      /// </summary>
      public static Color BrightenColor(Color Color, sbyte Brightness)
      {
         return Color.FromArgb(BrightenColor(Color.R, Brightness), BrightenColor(Color.G, Brightness), BrightenColor(Color.B, Brightness));
      }

      /// <summary>
      /// Bitwise NOT of a byte equals 255 minus its value, so (10,200,255) becomes (245,55,0);
      /// alpha is kept.
      /// </summary>
      public static Color InvertColor(Color Color)
      {
         return Color.FromArgb(Color.A, (byte)~Color.R, (byte)~Color.G, (byte)~Color.B);
      }

      /// <summary>
      /// Draws onto the given image in place and returns that same instance. Left and Top
      /// alignments appear in neither switch, so they keep 0. Example: BottomRight on a 200x100
      /// image with text measuring 50x12 draws at (150,88) plus the offsets. The defaults are a
      /// generic sans-serif font at Size points and a light gray brush.
      /// </summary>
      public static Image DrawString(Image Image, string Text, float Size = 8, FontFamily Family = null, Brush Brush = null, ContentAlignment Alignment = ContentAlignment.BottomRight, float XOffset = 0, float YOffset = 0)
      {
         using(Graphics lGraphics = Graphics.FromImage(Image))
         {
            using(Font lFont = new Font(Family ?? FontFamily.GenericSansSerif, Size))
            {
               float lX = 0, lY = 0;
               SizeF lSize = lGraphics.MeasureString(Text, lFont);

               switch(Alignment)
               {
                  case ContentAlignment.TopCenter:
                  case ContentAlignment.MiddleCenter:
                  case ContentAlignment.BottomCenter:
                  {
                     lX = (Image.Width - lSize.Width) / 2;
                     break;
                  }
                  case ContentAlignment.TopRight:
                  case ContentAlignment.MiddleRight:
                  case ContentAlignment.BottomRight:
                  {
                     lX = Image.Width - lSize.Width;
                     break;
                  }
               }

               switch(Alignment)
               {
                  case ContentAlignment.MiddleLeft:
                  case ContentAlignment.MiddleCenter:
                  case ContentAlignment.MiddleRight:
                  {
                     lY = (Image.Height - lSize.Height) / 2;
                     break;
                  }
                  case ContentAlignment.BottomLeft:
                  case ContentAlignment.BottomCenter:
                  case ContentAlignment.BottomRight:
                  {
                     lY = Image.Height - lSize.Height;
                     break;
                  }
               }

               lGraphics.DrawString(Text, lFont, Brush ?? Brushes.LightGray, lX + XOffset, lY + YOffset);
            }
         }

         return Image;
      }

      /// <summary>
      /// A null or empty array gives null, and a single element is returned as is, even when that
      /// element is null. Otherwise the non-null images are merged in order onto new bitmaps. Each
      /// bitmap sums the sizes along the join axis and takes the maximum across it, e.g. horizontal
      /// 100x50 and 80x70 give 180x70.
      /// </summary>
      public static Image JoinImages(Image[] Images, bool Horizontal = true, bool DisposeImages = true)
      {
         if(Images.IsNullOrEmpty())
         {
            return null;
         }

         if(Images.Length == 1)
         {
            return Images[0];
         }

         Image lResultImage = null;

         foreach(Image lImage in Images)
         {
            if(lImage != null)
            {
               if(lResultImage == null)
               {
                  lResultImage = lImage;
               }
               else
               {
                  Bitmap lJoinedImage = new Bitmap(
                     Horizontal ? lResultImage.Width + lImage.Width : Math.Max(lResultImage.Width, lImage.Width),
                     Horizontal ? Math.Max(lResultImage.Height, lImage.Height) : lResultImage.Height + lImage.Height);

                  using(Graphics lGraphics = Graphics.FromImage(lJoinedImage))
                  {
                     lGraphics.DrawImage(lResultImage, 0, 0);
                     lGraphics.DrawImage(lImage, Horizontal ? lResultImage.Width : 0, Horizontal ? 0 : lResultImage.Height);

                     // Intermediate joined bitmaps are not in Images, so they are always disposed.
                     // Input images are disposed only when DisposeImages is true.
                     if(DisposeImages || Array.IndexOf(Images, lResultImage) == -1)
                     {
                        lResultImage.Dispose();
                     }

                     if(DisposeImages)
                     {
                        lImage.Dispose();
                     }

                     lResultImage = lJoinedImage;
                  }
               }
            }
         }

         // This is null if every entry was null; with only one non-null entry, that same input
         // instance is returned.
         return lResultImage;
      }

      /// <summary>
      /// Converts logical Bounds to physical pixels by the display factor: 200x100 at 1.5 gives a
      /// 300x150 bitmap captured from (X*1.5, Y*1.5). A capture error is written to the console,
      /// and the blank bitmap is still returned.
      /// </summary>
      public static Image GetScreenShotImage(Rectangle Bounds)
      {
         // False requests the plain ratio, such as 1.5, rather than a percentage.
         Double lFactor = GetWindowsScreenScalingFactor(false);

         Bitmap lScreenShot = new Bitmap((int)(Bounds.Width * lFactor), (int)(Bounds.Height * lFactor));

         using(Graphics lGraphics = Graphics.FromImage(lScreenShot))
         {
            try
            {
               lGraphics.CopyFromScreen((int)((Bounds.X) * lFactor), (int)((Bounds.Y) * lFactor), 0, 0, new Size((int)(lScreenShot.Size.Width * lFactor), (int)(lScreenShot.Size.Height * lFactor)));
            }
            catch(System.Exception Exc)
            {
               System.Console.WriteLine(Exc);
            }
         }

         return lScreenShot;
      }

      /// <summary>
      /// Null or empty input gives null. Each rectangle is captured in turn and the captures are
      /// joined; JoinImages disposes the individual captures because DisposeImages defaults to
      /// true.
      /// </summary>
      public static Image GetScreenShotImage(Rectangle[] Bounds, bool Horizontal = true)
      {
         if(Bounds.IsNullOrEmpty())
         {
            return null;
         }
         else
         {
            List<Image> lImages = new List<Image>();

            foreach(Rectangle lRect in Bounds)
            {
               lImages.Add(GetScreenShotImage(lRect));
            }

            return JoinImages(lImages.ToArray(), Horizontal);
         }
      }

      /// <summary>
      /// Encodes the capture as PNG bytes and disposes the bitmap before returning.
      /// </summary>
      public static byte[] GetScreenShotData(Rectangle Bounds)
      {
         using(Image lScreenShot = GetScreenShotImage(Bounds))
         {
            using(MemoryStream lMemory = new MemoryStream())
            {
               lScreenShot.Save(lMemory, ImageFormat.Png);

               return lMemory.ToArray();
            }
         }
      }

      /// <summary>
      /// Uses the same PNG encoding for the joined capture of several rectangles.
      /// </summary>
      public static byte[] GetScreenShotData(Rectangle[] Bounds, bool Horizontal = true)
      {
         using(Image lScreenShot = GetScreenShotImage(Bounds, Horizontal))
         {
            using(MemoryStream lMemory = new MemoryStream())
            {
               lScreenShot.Save(lMemory, ImageFormat.Png);

               return lMemory.ToArray();
            }
         }
      }
   }
}
