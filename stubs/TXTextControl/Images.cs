// Stand-in for TX Text Control in this project: pictures. A picture is kept in the text as
// "[obraz N]", its RTF {\pict ...} group in the control; saving puts the group in place of the
// mark, loading does the reverse.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace TXTextControl
{
    public enum ImageSaveMode { SaveAsData }

    public partial class TextControl
    {
        private static readonly Regex PictureMark = new Regex(@"\[obraz (\d+)\]");
        private ImageCollection _images;

        /// <summary>The {\pict ...} group of each "[obraz N]" mark, N counting from 1.</summary>
        internal readonly List<string> Pictures = new List<string>();

        public ImageCollection Images
        {
            get { return _images ?? (_images = new ImageCollection(this)); }
        }

        internal string PictureMarkFor(string group)
        {
            int index = Pictures.IndexOf(group);
            if (index < 0)
            {
                Pictures.Add(group);
                index = Pictures.Count - 1;
            }
            return "[obraz " + (index + 1) + "]";
        }

        /// <summary>The picture of a "[obraz N]" mark with its size in 1/100 inch, or null.</summary>
        internal System.Drawing.Image PictureOf(string mark, out System.Drawing.SizeF size)
        {
            size = System.Drawing.SizeF.Empty;
            Match m = PictureMark.Match(mark);
            int n = m.Success ? int.Parse(m.Groups[1].Value) : 0;
            if (n < 1 || n > Pictures.Count)
                return null;
            string group = Pictures[n - 1];
            Func<string, int, int> value = (word, fallback) =>
            {
                Match w = Regex.Match(group, @"\\" + word + @"(-?\d+)");
                return w.Success ? int.Parse(w.Groups[1].Value) : fallback;
            };
            Match last = Regex.Match(group, @"\\[a-z]+-?\d* ?(?=[^\\]*$)");
            string digits = Regex.Replace(group.Substring(last.Index + last.Length), @"[^0-9a-fA-F]", "");
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = byte.Parse(digits.Substring(i * 2, 2), NumberStyles.HexNumber);
            try
            {
                System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(bytes));
                size = new System.Drawing.SizeF(
                    value("picwgoal", (int)(image.Width * 15)) / 14.4f * value("picscalex", 100) / 100,
                    value("pichgoal", (int)(image.Height * 15)) / 14.4f * value("picscaley", 100) / 100);
                return image;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private string ImagesToRtf(string rtf)
        {
            return PictureMark.Replace(rtf, m =>
            {
                int n = int.Parse(m.Groups[1].Value);
                return n >= 1 && n <= Pictures.Count ? Pictures[n - 1] : m.Value;
            });
        }

        /// <summary>Keeps each {\pict ...} group (Word's \shppict one of a pair) and puts its mark in
        /// its place.</summary>
        private string ImagesFromRtf(string rtf)
        {
            rtf = Regex.Replace(rtf, @"\{\\\*\\shppict\s*(\{\\pict\b)", "$1");
            Regex group = new Regex(@"\{\\(nonshppict|pict)\b");
            for (Match m = group.Match(rtf); m.Success; m = group.Match(rtf, m.Index + 1))
            {
                RtfToken token = new RtfToken(rtf, m.Index);
                token.Next();
                token.SkipGroup();
                string picture = rtf.Substring(m.Index, token.End - m.Index);
                if (m.Groups[1].Value == "pict")
                    rtf = rtf.Substring(0, m.Index) + PictureMarkFor(picture) + rtf.Substring(token.End);
                else
                    rtf = rtf.Remove(m.Index, picture.Length);
            }
            return rtf;
        }
    }

    public class Image
    {
        private readonly string _fileName;

        public Image(string fileName, int filterIndex)
        {
            // filterIndex is ignored, and ToRtf finds the format from the file's data through
            // System.Drawing; in TX Text Control this argument selects the import filter.
            _fileName = fileName;
            HorizontalScaling = 100;
            VerticalScaling = 100;
        }

        /// <summary>Only stored: pictures are always saved with their data.</summary>
        public ImageSaveMode SaveMode { get; set; }
        /// <summary>
        /// Sizeable and Moveable are only stored here; in TX Text Control they decide whether the
        /// user may resize or move the picture.
        /// </summary>
        public bool Sizeable { get; set; }
        public bool Moveable { get; set; }

        /// <summary>In percent.</summary>
        public int HorizontalScaling { get; set; }
        public int VerticalScaling { get; set; }

        /// <summary>The RTF group of the picture: PNG or JPEG data as they are, others as PNG.</summary>
        internal string ToRtf()
        {
            byte[] bytes = File.ReadAllBytes(_fileName);
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(bytes)))
            {
                string kind = image.RawFormat.Equals(ImageFormat.Jpeg) ? "jpegblip" : "pngblip";
                if (!image.RawFormat.Equals(ImageFormat.Jpeg) && !image.RawFormat.Equals(ImageFormat.Png))
                {
                    MemoryStream png = new MemoryStream();
                    image.Save(png, ImageFormat.Png);
                    bytes = png.ToArray();
                }
                float dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96;
                float dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96;
                StringBuilder rtf = new StringBuilder();
                rtf.AppendFormat(@"{{\pict\{0}\picw{1}\pich{2}\picwgoal{3}\pichgoal{4}\picscalex{5}\picscaley{6}",
                    kind, image.Width, image.Height, (int)(image.Width * 1440 / dpiX), (int)(image.Height * 1440 / dpiY),
                    HorizontalScaling, VerticalScaling);
                for (int i = 0; i < bytes.Length; i++)
                {
                    if (i % 64 == 0)
                        rtf.Append("\r\n");
                    rtf.Append(bytes[i].ToString("x2"));
                }
                return rtf.Append('}').ToString();
            }
        }
    }

    public class ImageCollection
    {
        private readonly TextControl _owner;

        internal ImageCollection(TextControl owner)
        {
            _owner = owner;
        }

        /// <summary>Puts the picture at a character position (the caret when negative).</summary>
        public bool Add(Image image, int textPosition)
        {
            string mark = _owner.PictureMarkFor(image.ToRtf());
            int at = textPosition < 0 || textPosition > _owner.TextLength ? _owner.SelectionStart : textPosition;
            _owner.ReplaceText(at, 0, mark);
            return true;
        }
    }
}
