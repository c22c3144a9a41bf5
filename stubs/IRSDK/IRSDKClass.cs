// Stand-in for the camera maker's IR SDK object (IRSDKLib): a plain stand-in that implements every
// IRSDKLib interface QuickReport uses, on its own IR image format. An IR image is a JPEG whose
// comment segment holds a text header: "IRIMAGE 1", then key=value lines (see the README). A
// pixel's grey level g is the apparent temperature tmin + g/255 * (tmax - tmin) in degrees C.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace IRSDKLib
{
    public class IRSDKClass : IRSDK, IImage, IImage2, IDib, ITextComment, IObjectParameter, IImageFusion,
        IMeasurement, IIsotherm, IAlarm, IPalette, IImageInfo, ISound
    {
        public const string Magic = "IRIMAGE 1";
        internal enum IsoKind { Above = 1, Below = 2, Interval = 3, DewPoint = 4, Insulation = 5 }

        internal class Iso
        {
            public int Id;
            public IsoKind Kind;
            public double Level, Interval;      // degrees C
            public double A, B, C;              // alarm settings: temperatures in C, fractions
        }

        internal class Meas
        {
            public int Id;
            public int Kind;                    // 0 spot, 1 box area, 2 line
            public string Label;
            public Point P1, P2;
        }

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private string m_fileName;
        private byte[][] m_frames = { new byte[1] };
        private int m_width = 1, m_height = 1, m_frame;
        private double m_frameRate = 10;        // frames a second of a sequence
        private bool m_adjustEveryFrame;
        private double m_tmin, m_tmax = 1, m_scaleLow, m_scaleHigh = 1;
        private string m_camera = string.Empty, m_lens = string.Empty;
        private DateTime m_created = DateTime.Now;
        private double m_emissivity = 1, m_reflTemp = 20, m_atmTemp = 20, m_relHum = 0.5, m_distance = 1;
        private readonly List<string[]> m_comments = new List<string[]>();
        private string m_userComment, m_description = string.Empty;
        internal readonly List<Iso> Isotherms = new List<Iso>();
        internal readonly List<Meas> Measurements = new List<Meas>();
        private int m_nextId = 1;
        private Color[] m_palette = IronPalette();
        private string m_paletteName = string.Empty;
        private bool m_usePaletteOfImage = true;
        private float m_zoom = 1;
        private short m_colorDistr;
        private int m_tempUnit, m_distUnit;
        private string m_photo;
        private int m_fusionEnable;
        private float m_fusionBlend = 0.5f;
        private int m_ownerHwnd;
        private System.Threading.Timer m_soundTimer;
        private DateTime m_soundStarted;
        private TimeSpan m_soundLeft;
        private bool m_soundOn;

        /// <summary>Raised, on any thread, when the picture changes.</summary>
        internal event EventHandler Changed;

        internal bool Loaded { get { return m_fileName != null; } }

        /// <summary>The folder of the stand-in's .pal files, beside the program.</summary>
        public static string PaletteFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Palettes"); }
        }

        #region File

        /// <summary>The header of an IR image, or null when the file is not one.</summary>
        public static string ReadHeader(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
            {
                return null;
            }
            int pos = 2;
            while (pos + 4 <= data.Length && data[pos] == 0xFF)
            {
                int marker = data[pos + 1];
                int length = (data[pos + 2] << 8) | data[pos + 3];
                if (marker == 0xFE)
                {
                    string text = Encoding.UTF8.GetString(data, pos + 4, Math.Min(length - 2, data.Length - pos - 4));
                    return text.StartsWith(Magic) ? text : null;
                }
                if (marker == 0xDA)
                {
                    break;
                }
                pos += 2 + length;
            }
            return null;
        }

        /// <summary>Splits a header into key and value pairs, in order.</summary>
        public static List<KeyValuePair<string, string>> ParseHeader(string header)
        {
            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
            foreach (string line in header.Split('\n'))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    pairs.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
                }
            }
            return pairs;
        }

        public void Open(string fileName)
        {
            Stop();
            string header = ReadHeader(fileName);
            if (header == null)
            {
                throw new IOException("Not an IR image: " + fileName);
            }
            int frames = 1;
            m_comments.Clear();
            Isotherms.Clear();
            Measurements.Clear();
            m_userComment = null;
            m_description = string.Empty;
            m_camera = m_lens = string.Empty;
            m_photo = null;
            m_fusionEnable = 0;
            m_zoom = 1;
            m_frame = 0;
            m_frameRate = 10;
            m_emissivity = 1;
            m_reflTemp = m_atmTemp = 20;
            m_relHum = 0.5;
            m_distance = 1;
            m_created = File.GetLastWriteTime(fileName);
            bool scaleSet = false;
            string paletteName = null;
            foreach (KeyValuePair<string, string> pair in ParseHeader(header))
            {
                string[] v = pair.Value.Split('|', ';');
                switch (pair.Key)
                {
                    case "camera": m_camera = pair.Value; break;
                    case "lens": m_lens = pair.Value; break;
                    case "created": m_created = DateTime.Parse(pair.Value, Inv); break;
                    case "range": m_tmin = Num(v[0]); m_tmax = Num(v[1]); break;
                    case "scale": m_scaleLow = Num(v[0]); m_scaleHigh = Num(v[1]); scaleSet = true; break;
                    case "emissivity": m_emissivity = Num(v[0]); break;
                    case "refltemp": m_reflTemp = Num(v[0]); break;
                    case "atmtemp": m_atmTemp = Num(v[0]); break;
                    case "relhum": m_relHum = Num(v[0]); break;
                    case "distance": m_distance = Num(v[0]); break;
                    case "comment": m_comments.Add(new[] { Text(v[0]), v.Length > 1 ? Text(v[1]) : string.Empty }); break;
                    case "usercomment": m_userComment = Text(pair.Value); break;
                    case "description": m_description = Text(pair.Value); break;
                    case "palette": paletteName = pair.Value; break;
                    case "zoom": m_zoom = (float)Num(v[0]); break;
                    case "frames": frames = Math.Max(1, (int)Num(v[0])); break;
                    case "framerate": m_frameRate = Num(v[0]); break;
                    case "photo": m_photo = pair.Value; break;
                    case "fusion": m_fusionEnable = (int)Num(v[0]); m_fusionBlend = (float)Num(v[1]); break;
                    case "isotherm":
                        Isotherms.Add(new Iso { Id = m_nextId++, Kind = (IsoKind)Enum.Parse(typeof(IsoKind), v[0]), Level = Num(v[1]),
                            Interval = Num(v[2]), A = Num(v[3]), B = Num(v[4]), C = Num(v[5]) });
                        break;
                    case "measurement":
                        Measurements.Add(new Meas { Id = m_nextId++, Kind = (int)Num(v[0]), Label = Text(v[1]),
                            P1 = new Point((int)Num(v[2]), (int)Num(v[3])), P2 = new Point((int)Num(v[4]), (int)Num(v[5])) });
                        break;
                }
            }
            using (Bitmap picture = new Bitmap(fileName))
            {
                m_width = picture.Width;
                m_height = picture.Height / frames;
                m_frames = new byte[frames][];
                for (int f = 0; f < frames; f++)
                {
                    m_frames[f] = Grey(picture, f * m_height, m_width, m_height);
                }
            }
            m_fileName = fileName;
            if (m_usePaletteOfImage && paletteName != null && File.Exists(Path.Combine(PaletteFolder, paletteName + ".pal")))
            {
                LoadFromFile(Path.Combine(PaletteFolder, paletteName + ".pal"));
            }
            if (!scaleSet)
            {
                m_scaleLow = m_tmin;
                m_scaleHigh = m_tmax;
            }
            OnChanged();
        }

        private static byte[] Grey(Bitmap picture, int top, int width, int height)
        {
            byte[] grey = new byte[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color c = picture.GetPixel(x, top + y);
                    grey[y * width + x] = (byte)((c.R + c.G + c.B + 1) / 3);
                }
            }
            return grey;
        }

        private static double Num(string text)
        {
            return double.Parse(text, Inv);
        }

        private static string Num(double value)
        {
            return value.ToString("R", Inv);
        }

        private static string Text(string value)
        {
            return Uri.UnescapeDataString(value);
        }

        private static string Esc(string value)
        {
            return Uri.EscapeDataString(value ?? string.Empty);
        }

        /// <summary>The header that Save writes for the image as it is now.</summary>
        internal string BuildHeader()
        {
            StringBuilder sb = new StringBuilder(Magic + "\n");
            sb.Append("camera=" + m_camera + "\nlens=" + m_lens + "\ncreated=" + m_created.ToString("yyyy-MM-dd HH:mm:ss", Inv) + "\n");
            sb.Append("range=" + Num(m_tmin) + ";" + Num(m_tmax) + "\nscale=" + Num(m_scaleLow) + ";" + Num(m_scaleHigh) + "\n");
            sb.Append("emissivity=" + Num(m_emissivity) + "\nrefltemp=" + Num(m_reflTemp) + "\natmtemp=" + Num(m_atmTemp) +
                "\nrelhum=" + Num(m_relHum) + "\ndistance=" + Num(m_distance) + "\n");
            foreach (string[] comment in m_comments)
            {
                sb.Append("comment=" + Esc(comment[0]) + "|" + Esc(comment[1]) + "\n");
            }
            if (m_userComment != null)
            {
                sb.Append("usercomment=" + Esc(m_userComment) + "\n");
            }
            sb.Append("description=" + Esc(m_description) + "\n");
            foreach (Iso iso in Isotherms)
            {
                sb.Append("isotherm=" + iso.Kind + "|" + Num(iso.Level) + "|" + Num(iso.Interval) + "|" + Num(iso.A) + "|" + Num(iso.B) + "|" + Num(iso.C) + "\n");
            }
            foreach (Meas m in Measurements)
            {
                sb.Append("measurement=" + m.Kind + "|" + Esc(m.Label) + "|" + m.P1.X + "|" + m.P1.Y + "|" + m.P2.X + "|" + m.P2.Y + "\n");
            }
            if (m_paletteName.Length > 0)
            {
                sb.Append("palette=" + m_paletteName + "\n");
            }
            sb.Append("zoom=" + Num(m_zoom) + "\nframes=" + m_frames.Length + "\nframerate=" + Num(m_frameRate) + "\n");
            if (m_photo != null)
            {
                sb.Append("photo=" + m_photo + "\nfusion=" + m_fusionEnable + "|" + Num(m_fusionBlend) + "\n");
            }
            return sb.ToString();
        }

        /// <summary>Writes a JPEG of the grey levels of every frame, with the header in its comment segment.</summary>
        public static void WriteIRImage(string fileName, Bitmap greyPicture, string header)
        {
            MemoryStream jpeg = new MemoryStream();
            ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
            EncoderParameters quality = new EncoderParameters(1);
            quality.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
            greyPicture.Save(jpeg, codec, quality);
            byte[] data = jpeg.ToArray();
            byte[] text = Encoding.UTF8.GetBytes(header);
            using (FileStream file = File.Create(fileName))
            {
                file.Write(data, 0, 2);
                file.WriteByte(0xFF);
                file.WriteByte(0xFE);
                file.WriteByte((byte)((text.Length + 2) >> 8));
                file.WriteByte((byte)((text.Length + 2) & 0xFF));
                file.Write(text, 0, text.Length);
                file.Write(data, 2, data.Length - 2);
            }
        }

        public void Save(string fileName, short format)
        {
            if (format == 1)
            {
                using (Bitmap picture = Render(m_width, m_height, 0))
                {
                    picture.Save(fileName, ImageFormat.Bmp);
                }
                return;
            }
            using (Bitmap grey = new Bitmap(m_width, m_height * m_frames.Length))
            {
                for (int f = 0; f < m_frames.Length; f++)
                {
                    for (int i = 0; i < m_width * m_height; i++)
                    {
                        byte g = m_frames[f][i];
                        grey.SetPixel(i % m_width, f * m_height + i / m_width, Color.FromArgb(g, g, g));
                    }
                }
                WriteIRImage(fileName, grey, BuildHeader());
            }
            m_fileName = fileName;
        }

        #endregion

        #region Temperatures and units

        /// <summary>Object temperature in degrees C of a grey level, after emissivity and reflected temperature.</summary>
        public static double ObjectTemperature(int grey, double tmin, double tmax, double emissivity, double reflectedC)
        {
            double apparent = tmin + grey / 255.0 * (tmax - tmin) + 273.15;
            double reflected = reflectedC + 273.15;
            double t4 = (Math.Pow(apparent, 4) - (1 - emissivity) * Math.Pow(reflected, 4)) / emissivity;
            return Math.Pow(Math.Max(t4, 0), 0.25) - 273.15;
        }

        internal double TempAt(int index)
        {
            return ObjectTemperature(m_frames[m_frame][index], m_tmin, m_tmax, m_emissivity, m_reflTemp);
        }

        internal double TempAt(int x, int y)
        {
            return TempAt(Math.Max(0, Math.Min(m_height - 1, y)) * m_width + Math.Max(0, Math.Min(m_width - 1, x)));
        }

        public static double ToUnit(double celsius, int unit)
        {
            return unit == 1 ? celsius * 1.8 + 32 : unit == 2 ? celsius + 273.15 : celsius;
        }

        public static double FromUnit(double value, int unit)
        {
            return unit == 1 ? (value - 32) / 1.8 : unit == 2 ? value - 273.15 : value;
        }

        private double DiffToUnit(double celsius)
        {
            return m_tempUnit == 1 ? celsius * 1.8 : celsius;
        }

        private double T(double celsius)
        {
            return ToUnit(celsius, m_tempUnit);
        }

        private double C(double value)
        {
            return FromUnit(value, m_tempUnit);
        }

        private double Dist(double metre)
        {
            return m_distUnit == 1 ? metre / 0.3048 : metre;
        }

        /// <summary>Dew point in C of air at celsius and relative humidity (Magnus formula).</summary>
        public static double DewPoint(double celsius, double relHum)
        {
            double gamma = Math.Log(Math.Max(relHum, 0.0001)) + 17.62 * celsius / (243.12 + celsius);
            return 243.12 * gamma / (17.62 - gamma);
        }

        /// <summary>Surface temperature in C below which the insulation is too poor.</summary>
        public static double InsulationLimit(double indoor, double outdoor, double level)
        {
            return outdoor + level * (indoor - outdoor);
        }

        /// <summary>The temperature range in C that an isotherm or alarm colours.</summary>
        internal void Limits(Iso iso, out double low, out double high)
        {
            low = double.MinValue;
            high = double.MaxValue;
            switch (iso.Kind)
            {
                case IsoKind.Above: low = iso.Level; break;
                case IsoKind.Below: high = iso.Level; break;
                case IsoKind.Interval: low = iso.Level; high = iso.Level + iso.Interval; break;
                case IsoKind.DewPoint: high = DewPoint(iso.A, iso.B); break;
                case IsoKind.Insulation: high = InsulationLimit(iso.A, iso.B, iso.C); break;
            }
        }

        public int TempUnit { set { m_tempUnit = value; } }
        public int DistUnit { set { m_distUnit = value; } }
        public string TempUnitStr { get { return m_tempUnit == 1 ? "°F" : m_tempUnit == 2 ? "K" : "°C"; } }
        public string DistUnitStr { get { return m_distUnit == 1 ? "ft" : "m"; } }

        private void FrameMinMax(out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            for (int i = 0; i < m_width * m_height; i++)
            {
                double t = TempAt(i);
                min = Math.Min(min, t);
                max = Math.Max(max, t);
            }
        }

        public MinMaxValue Min
        {
            get
            {
                double min, max;
                FrameMinMax(out min, out max);
                return new MinMaxValue { value = T(min) };
            }
        }

        public MinMaxValue Max
        {
            get
            {
                double min, max;
                FrameMinMax(out min, out max);
                return new MinMaxValue { value = T(max) };
            }
        }

        #endregion

        #region IImage

        public int Width { get { return m_width; } }
        public int Height { get { return m_height; } }
        public float ZoomFactor { get { return m_zoom; } }
        public int ImageCount { get { return m_frames.Length; } }

        public short ColorDistr
        {
            set
            {
                m_colorDistr = value;
                OnChanged();
            }
        }

        /// <summary>
        /// 1, what the program sets while its "Auto adjust every frame" button is down, adjusts
        /// each frame shown to its own minimum and maximum; 0 keeps the scale.
        /// </summary>
        public short PrefScaleType { set { m_adjustEveryFrame = value == (short)IR_PREFSCALE_TYPE.IR_PREFSCALE_MANUAL; } }

        public int HasSound()
        {
            return m_fileName != null && File.Exists(SoundFile) ? 1 : 0;
        }

        public int IsSeqFile()
        {
            return m_frames.Length > 1 ? 1 : 0;
        }

        public void Zoom(float zoomFactor, int x, int y)
        {
            m_zoom = zoomFactor;
            OnChanged();
        }

        /// <summary>Turns the data of every frame, and the measurements on it, by 90 degrees.</summary>
        public void Rotate(RotateDirection direction)
        {
            int w = m_width, h = m_height;
            bool left = direction == RotateDirection.RotateLeft;
            for (int f = 0; f < m_frames.Length; f++)
            {
                byte[] turned = new byte[w * h];
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        Point p = Turn(new Point(x, y), w, h, left);
                        turned[p.Y * h + p.X] = m_frames[f][y * w + x];
                    }
                }
                m_frames[f] = turned;
            }
            foreach (Meas m in Measurements)
            {
                m.P1 = Turn(m.P1, w, h, left);
                m.P2 = Turn(m.P2, w, h, left);
            }
            m_width = h;
            m_height = w;
            OnChanged();
        }

        private static Point Turn(Point p, int w, int h, bool left)
        {
            return left ? new Point(p.Y, w - 1 - p.X) : new Point(h - 1 - p.Y, p.X);
        }

        public void MoveTo(int position)
        {
            m_frame = Math.Max(0, Math.Min(m_frames.Length - 1, position));
            if (m_adjustEveryFrame)
            {
                FrameMinMax(out m_scaleLow, out m_scaleHigh);
            }
            OnChanged();
        }

        public void MoveFirst() { MoveTo(0); }
        public void MoveLast() { MoveTo(m_frames.Length - 1); }
        public void MoveNext() { Step(1); }
        public void MovePrev() { Step(-1); }

        /// <summary>A step of playback: another frame is shown one frame period later, as recorded.</summary>
        private void Step(int by)
        {
            if (m_frame + by >= 0 && m_frame + by < m_frames.Length)
            {
                Thread.Sleep((int)(1000 / m_frameRate));
            }
            MoveTo(m_frame + by);
        }
        public int GetCurImgSeqPos() { return m_frame; }

        public void SaveAsCSV(string separator, int flag, int objectParameters, int textComments, string fileName)
        {
            WriteCSV(separator, objectParameters, textComments, fileName, new Rectangle(0, 0, m_width, m_height), null);
        }

        private void WriteCSV(string sep, int objectParameters, int textComments, string fileName, Rectangle area, Meas line)
        {
            StringBuilder sb = new StringBuilder();
            if (objectParameters != 0)
            {
                sb.AppendLine("Emissivity" + sep + m_emissivity.ToString("0.00"));
                sb.AppendLine("Reflected temperature" + sep + T(m_reflTemp).ToString("0.0") + sep + TempUnitStr);
                sb.AppendLine("Atmospheric temperature" + sep + T(m_atmTemp).ToString("0.0") + sep + TempUnitStr);
                sb.AppendLine("Relative humidity" + sep + (m_relHum * 100).ToString("0.0") + sep + "%");
                sb.AppendLine("Distance" + sep + Dist(m_distance).ToString("0.00") + sep + DistUnitStr);
                sb.AppendLine();
            }
            if (textComments != 0)
            {
                foreach (string[] comment in m_comments)
                {
                    sb.AppendLine(comment[0] + sep + comment[1]);
                }
                sb.AppendLine();
            }
            List<string> values = new List<string>();
            if (line != null)
            {
                foreach (Point p in LinePoints(line.P1, line.P2))
                {
                    values.Add(T(TempAt(p.X, p.Y)).ToString("0.0"));
                }
                sb.AppendLine(string.Join(sep, values.ToArray()));
            }
            for (int y = area.Top; y < area.Bottom; y++)
            {
                values.Clear();
                for (int x = area.Left; x < area.Right; x++)
                {
                    values.Add(T(TempAt(x, y)).ToString("0.0"));
                }
                sb.AppendLine(string.Join(sep, values.ToArray()));
            }
            File.WriteAllText(fileName, sb.ToString());
        }

        #endregion

        #region IDib

        public void AutoAdjust()
        {
            FrameMinMax(out m_scaleLow, out m_scaleHigh);
            OnChanged();
        }

        public long GetBitmap(BitmapOverlay flags, IRSDK_SIZE size)
        {
            using (Bitmap picture = Render(size.cx, size.cy, flags))
            {
                return (long)picture.GetHbitmap();
            }
        }

        public long GetThumbNail(short width, short height)
        {
            using (Bitmap picture = Render(width, height, 0))
            {
                return (long)picture.GetHbitmap();
            }
        }

        #endregion

        #region Drawing

        private static Color[] IronPalette()
        {
            return Gradient(new[] { Color.Black, Color.FromArgb(80, 0, 140), Color.FromArgb(200, 40, 80), Color.Orange, Color.Yellow, Color.White });
        }

        private static Color[] Gradient(Color[] stops)
        {
            Color[] colors = new Color[256];
            for (int i = 0; i < 256; i++)
            {
                double pos = i / 255.0 * (stops.Length - 1);
                int k = Math.Min((int)pos, stops.Length - 2);
                double f = pos - k;
                colors[i] = Color.FromArgb((int)(stops[k].R + f * (stops[k + 1].R - stops[k].R)),
                    (int)(stops[k].G + f * (stops[k + 1].G - stops[k].G)), (int)(stops[k].B + f * (stops[k + 1].B - stops[k].B)));
            }
            return colors;
        }

        /// <summary>The picture of the current frame, coloured by the palette, isotherms and alarms.</summary>
        internal Bitmap Picture()
        {
            int n = m_width * m_height;
            double[] temps = new double[n];
            for (int i = 0; i < n; i++)
            {
                temps[i] = TempAt(i);
            }
            double[] sorted = null;
            if (m_colorDistr == 1)
            {
                sorted = (double[])temps.Clone();
                Array.Sort(sorted);
            }
            Bitmap picture = new Bitmap(m_width, m_height, PixelFormat.Format32bppArgb);
            double span = Math.Max(m_scaleHigh - m_scaleLow, 1e-6);
            // Each isotherm's range and colour, worked out once for the whole picture.
            double[] lows = new double[Isotherms.Count], highs = new double[Isotherms.Count];
            Color[] marks = new Color[Isotherms.Count];
            for (int k = 0; k < Isotherms.Count; k++)
            {
                Limits(Isotherms[k], out lows[k], out highs[k]);
                marks[k] = Isotherms[k].Kind == IsoKind.DewPoint || Isotherms[k].Kind == IsoKind.Insulation ? Color.DeepSkyBlue : Color.LimeGreen;
            }
            for (int i = 0; i < n; i++)
            {
                double t = temps[i];
                double pos = sorted != null ? (double)UpperBound(sorted, t) / n : (t - m_scaleLow) / span;
                Color color = m_palette[Math.Max(0, Math.Min(255, (int)(pos * 255)))];
                for (int k = 0; k < marks.Length; k++)
                {
                    if (t >= lows[k] && t <= highs[k])
                    {
                        color = marks[k];
                    }
                }
                picture.SetPixel(i % m_width, i / m_width, color);
            }
            return picture;
        }

        private static int UpperBound(double[] sorted, double value)
        {
            int lo = 0, hi = sorted.Length;
            while (lo < hi)
            {
                int mid = (lo + hi) / 2;
                if (sorted[mid] <= value) lo = mid + 1; else hi = mid;
            }
            return lo;
        }

        private Bitmap Render(int width, int height, BitmapOverlay flags)
        {
            Bitmap result = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
            using (Graphics g = Graphics.FromImage(result))
            {
                Draw(g, new Rectangle(0, 0, result.Width, result.Height), flags, 0);
            }
            return result;
        }

        /// <summary>Draws the picture into dest, with the overlays that flags name.</summary>
        internal void Draw(Graphics g, Rectangle dest, BitmapOverlay flags, int selectedId)
        {
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            using (Bitmap picture = Picture())
            {
                string photo = m_photo == null || m_fileName == null ? null : Path.Combine(Path.GetDirectoryName(m_fileName), m_photo);
                if (m_fusionEnable != 0 && File.Exists(photo))
                {
                    // Fusion: the IR picture under the visual photo, blended by m_fusionBlend.
                    g.DrawImage(picture, dest);
                    // A 32-bit copy: libgdiplus draws a 24-bit picture opaquely whatever its alpha.
                    using (Image file = Image.FromFile(photo))
                    using (Bitmap visual = new Bitmap(file))
                    {
                        ColorMatrix matrix = new ColorMatrix();
                        matrix.Matrix33 = m_fusionBlend;
                        ImageAttributes attributes = new ImageAttributes();
                        attributes.SetColorMatrix(matrix);
                        g.DrawImage(visual, dest, 0, 0, visual.Width, visual.Height, GraphicsUnit.Pixel, attributes);
                    }
                }
                else
                {
                    g.DrawImage(picture, dest);
                }
            }
            float sx = (float)dest.Width / m_width, sy = (float)dest.Height / m_height;
            using (Font font = new Font(FontFamily.GenericSansSerif, 8))
            {
                foreach (Meas m in Measurements)
                {
                    BitmapOverlay kind = m.Kind == 0 ? BitmapOverlay.BMPOVL_SPOTS : m.Kind == 1 ? BitmapOverlay.BMPOVL_AREAS : BitmapOverlay.BMPOVL_LINES;
                    if (flags != 0 && (flags & kind) == 0)
                    {
                        continue;
                    }
                    PointF a = new PointF(dest.X + (m.P1.X + 0.5f) * sx, dest.Y + (m.P1.Y + 0.5f) * sy);
                    PointF b = new PointF(dest.X + (m.P2.X + 0.5f) * sx, dest.Y + (m.P2.Y + 0.5f) * sy);
                    using (Pen pen = new Pen(m.Id == selectedId ? Color.Red : Color.White, 2))
                    {
                        if (m.Kind == 0)
                        {
                            g.DrawLine(pen, a.X - 6, a.Y, a.X + 6, a.Y);
                            g.DrawLine(pen, a.X, a.Y - 6, a.X, a.Y + 6);
                        }
                        else if (m.Kind == 1)
                        {
                            g.DrawRectangle(pen, Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(b.X - a.X), Math.Abs(b.Y - a.Y));
                        }
                        else
                        {
                            g.DrawLine(pen, a, b);
                        }
                    }
                    g.DrawString(m.Label, font, Brushes.White, a.X + 4, a.Y + 4);
                }
                if ((flags & BitmapOverlay.BMPOVL_TEXTCOMMENTS) != 0)
                {
                    float y = dest.Y + 2;
                    foreach (string[] comment in m_comments)
                    {
                        g.DrawString(comment[0] + ": " + comment[1], font, Brushes.White, dest.X + 2, y);
                        y += font.Height;
                    }
                }
            }
        }

        internal void OnChanged()
        {
            EventHandler changed = Changed;
            if (changed != null)
            {
                changed(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Measurements

        internal static IEnumerable<Point> LinePoints(Point a, Point b)
        {
            int steps = Math.Max(Math.Abs(b.X - a.X), Math.Abs(b.Y - a.Y));
            for (int i = 0; i <= steps; i++)
            {
                double f = steps == 0 ? 0 : (double)i / steps;
                yield return new Point((int)Math.Round(a.X + f * (b.X - a.X)), (int)Math.Round(a.Y + f * (b.Y - a.Y)));
            }
        }

        internal static Rectangle Box(Meas m)
        {
            return Rectangle.FromLTRB(Math.Min(m.P1.X, m.P2.X), Math.Min(m.P1.Y, m.P2.Y), Math.Max(m.P1.X, m.P2.X) + 1, Math.Max(m.P1.Y, m.P2.Y) + 1);
        }

        /// <summary>Adds a spot (kind 0), box area (1) or line (2) in image pixels, labelled by kind and the lowest free number.</summary>
        internal Meas AddMeasurement(int kind, Point p1, Point p2, string label)
        {
            if (label == null)
            {
                string prefix = kind == 0 ? "Sp" : kind == 1 ? "Ar" : "Li";
                int number = 1;
                while (Measurements.Exists(x => x.Label == prefix + number))
                {
                    number++;
                }
                label = prefix + number;
            }
            Meas m = new Meas { Id = m_nextId++, Kind = kind, Label = label, P1 = p1, P2 = p2 };
            Measurements.Add(m);
            OnChanged();
            return m;
        }

        public void GetFirstID(ref int position)
        {
            position = Measurements.Count > 0 ? Measurements[0].Id : 0;
        }

        public void GetNextID(ref int position)
        {
            int id = position;
            int index = Measurements.FindIndex(m => m.Id == id);
            position = index >= 0 && index + 1 < Measurements.Count ? Measurements[index + 1].Id : 0;
        }

        public void GetInfo(int id, ref int kind, ref string label, ref double min, ref double max, ref double average)
        {
            Meas m = Measurements.Find(x => x.Id == id);
            kind = m.Kind;
            label = m.Label;
            List<double> temps = new List<double>();
            if (m.Kind == 1)
            {
                Rectangle box = Box(m);
                for (int y = box.Top; y < box.Bottom; y++)
                {
                    for (int x = box.Left; x < box.Right; x++)
                    {
                        temps.Add(TempAt(x, y));
                    }
                }
            }
            else
            {
                foreach (Point p in LinePoints(m.P1, m.Kind == 0 ? m.P1 : m.P2))
                {
                    temps.Add(TempAt(p.X, p.Y));
                }
            }
            double sum = 0;
            min = double.MaxValue;
            max = double.MinValue;
            foreach (double t in temps)
            {
                min = Math.Min(min, t);
                max = Math.Max(max, t);
                sum += t;
            }
            min = T(min);
            max = T(max);
            average = T(sum / temps.Count);
        }

        public void SaveAsCSV(int measurementId, string separator, int flag, int objectParameters, int textComments, string fileName)
        {
            Meas m = Measurements.Find(x => x.Id == measurementId);
            Rectangle area = m.Kind == 1 ? Box(m) : Rectangle.Empty;
            WriteCSV(separator, objectParameters, textComments, fileName, area, m.Kind == 1 ? null : m.Kind == 0 ? new Meas { P1 = m.P1, P2 = m.P1 } : m);
        }

        #endregion

        #region Isotherms and alarms

        int IIsotherm.Count { get { return Isotherms.Count; } }

        void IIsotherm.GetIdFromIndex(int index, ref int id)
        {
            id = Isotherms[index].Id;
        }

        /// <summary>Level and interval in the display unit; an alarm shows as an isotherm below its threshold.</summary>
        public void GetInfo(int id, ref IsothermTypes type, ref string name, ref double level, ref double interval)
        {
            Iso iso = Isotherms.Find(x => x.Id == id);
            double low, high;
            Limits(iso, out low, out high);
            type = iso.Kind == IsoKind.Above ? IsothermTypes.IsothermAbove : iso.Kind == IsoKind.Interval ? IsothermTypes.IsothermInterval : IsothermTypes.IsothermBelow;
            name = iso.Kind == IsoKind.DewPoint ? "Dew point" : iso.Kind == IsoKind.Insulation ? "Insulation" : "Isotherm";
            level = T(iso.Kind == IsoKind.Above || iso.Kind == IsoKind.Interval ? low : high);
            interval = DiffToUnit(iso.Interval);
        }

        public void Delete(int id)
        {
            Isotherms.RemoveAll(x => x.Id == id);
            OnChanged();
        }

        /// <summary>Adds an isotherm of kind at the middle of the scale; an interval spans a tenth of it.</summary>
        internal void AddIsotherm(IsothermTypes type)
        {
            double middle = (m_scaleLow + m_scaleHigh) / 2;
            IsoKind kind = type == IsothermTypes.IsothermAbove ? IsoKind.Above : type == IsothermTypes.IsothermBelow ? IsoKind.Below : IsoKind.Interval;
            double interval = kind == IsoKind.Interval ? (m_scaleHigh - m_scaleLow) / 10 : 0;
            Isotherms.Add(new Iso { Id = m_nextId++, Kind = kind, Level = kind == IsoKind.Interval ? middle - interval / 2 : middle, Interval = interval });
            OnChanged();
        }

        private List<Iso> Alarms
        {
            get { return Isotherms.FindAll(x => x.Kind == IsoKind.DewPoint || x.Kind == IsoKind.Insulation); }
        }

        int IAlarm.Count { get { return Alarms.Count; } }

        void IAlarm.GetIdFromIndex(int index, ref int id)
        {
            id = Alarms[index].Id;
        }

        public void GetAlarmType(int id, ref AlarmType type)
        {
            Iso iso = Isotherms.Find(x => x.Id == id);
            type = iso == null ? AlarmType.AlarmNone : iso.Kind == IsoKind.DewPoint ? AlarmType.AlarmDewPoint : iso.Kind == IsoKind.Insulation ? AlarmType.AlarmInsulation : AlarmType.AlarmNone;
        }

        public int GetDewPointAlarm(int id, out double atmTemp, out double relHum)
        {
            Iso iso = Isotherms.Find(x => x.Id == id && x.Kind == IsoKind.DewPoint);
            atmTemp = iso == null ? 0 : T(iso.A);
            relHum = iso == null ? 0 : iso.B;
            return iso == null ? 1 : 0;
        }

        public int GetInsulationAlarm(int id, out double indoorTemp, out double outdoorTemp, out double insulationLevel)
        {
            Iso iso = Isotherms.Find(x => x.Id == id && x.Kind == IsoKind.Insulation);
            indoorTemp = iso == null ? 0 : T(iso.A);
            outdoorTemp = iso == null ? 0 : T(iso.B);
            insulationLevel = iso == null ? 0 : iso.C;
            return iso == null ? 1 : 0;
        }

        public void SetDewPointAlarm(int id, double atmTemp, double relHum)
        {
            Iso iso = Isotherms.Find(x => x.Id == id);
            iso.Kind = IsoKind.DewPoint;
            iso.A = C(atmTemp);
            iso.B = relHum;
            OnChanged();
        }

        public void SetInsulationAlarm(int id, double indoorTemp, double outdoorTemp, double insulationLevel)
        {
            Iso iso = Isotherms.Find(x => x.Id == id);
            iso.Kind = IsoKind.Insulation;
            iso.A = C(indoorTemp);
            iso.B = C(outdoorTemp);
            iso.C = insulationLevel;
            OnChanged();
        }

        public void AddDewPointAlarm(ref int id, double atmTemp, double relHum)
        {
            Iso iso = new Iso { Id = m_nextId++, Kind = IsoKind.DewPoint };
            Isotherms.Add(iso);
            id = iso.Id;
            SetDewPointAlarm(id, atmTemp, relHum);
        }

        public void AddInsulationAlarm(ref int id, double indoorTemp, double outdoorTemp, double insulationLevel)
        {
            Iso iso = new Iso { Id = m_nextId++, Kind = IsoKind.Insulation };
            Isotherms.Add(iso);
            id = iso.Id;
            SetInsulationAlarm(id, indoorTemp, outdoorTemp, insulationLevel);
        }

        #endregion

        #region Text comments

        public string UserComment
        {
            get { return m_userComment; }
            set { m_userComment = value; }
        }

        public string ImageDescription { get { return m_description; } }

        int ITextComment.Count { get { return m_comments.Count; } }

        public void DeleteAll(int kind)
        {
            m_comments.Clear();
        }

        public void Add(string label, string value, int kind)
        {
            m_comments.Add(new[] { label, value });
        }

        public void GetAt(int index, ref string label, ref string value)
        {
            label = m_comments[index][0];
            value = m_comments[index][1];
        }

        #endregion

        #region Object parameters (in the display units)

        public float AtmosphericTemperature
        {
            get { return (float)T(m_atmTemp); }
            set { m_atmTemp = C(value); OnChanged(); }
        }

        public float ObjectDistance
        {
            get { return (float)Dist(m_distance); }
            set { m_distance = m_distUnit == 1 ? value * 0.3048 : value; }
        }

        public float Emissivity
        {
            get { return (float)m_emissivity; }
            set { m_emissivity = value; OnChanged(); }
        }

        public float ReflectedTemperature
        {
            get { return (float)T(m_reflTemp); }
            set { m_reflTemp = C(value); OnChanged(); }
        }

        public float RelativeHumidity
        {
            get { return (float)m_relHum; }
            set { m_relHum = value; }
        }

        public float MaxAtmosphericTemperature { get { return (float)T(100); } }
        public float MinAtmosphericTemperature { get { return (float)T(-60); } }
        public float MaxReflectedTemperature { get { return (float)T(500); } }
        public float MinReflectedTemperature { get { return (float)T(-60); } }
        public float MaxObjectDistance { get { return (float)Dist(10000); } }
        public float MinObjectDistance { get { return 0; } }
        public float MaxEmissivity { get { return 1; } }
        public float MinEmissivity { get { return 0.01f; } }
        public float MaxRelativeHumidity { get { return 1; } }
        public float MinRelativeHumidity { get { return 0; } }

        #endregion

        #region Fusion

        public void GetEnable(ref int enable)
        {
            enable = m_fusionEnable;
        }

        internal bool HasPhoto { get { return m_photo != null; } }

        internal float FusionBlend { get { return m_fusionBlend; } }

        internal void SetFusion(bool enable, float blend)
        {
            m_fusionEnable = enable ? 1 : 0;
            m_fusionBlend = blend;
            OnChanged();
        }

        #endregion

        #region Palette and image information

        public int UsePalFromNewImg { set { m_usePaletteOfImage = value != 0; } }

        /// <summary>A .pal file: one colour stop a line, "r g b", coldest first; '#' starts a comment.</summary>
        public void LoadFromFile(string fileName)
        {
            List<Color> stops = new List<Color>();
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] parts = line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 3 && !line.TrimStart().StartsWith("#"))
                {
                    stops.Add(Color.FromArgb(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2])));
                }
            }
            if (stops.Count < 2)
            {
                throw new IOException("Not a palette: " + fileName);
            }
            m_palette = Gradient(stops.ToArray());
            m_paletteName = Path.GetFileNameWithoutExtension(fileName);
            OnChanged();
        }

        public string CameraLens { get { return m_lens; } }
        public string CameraType { get { return m_camera; } }
        public string DateCreated { get { return m_created.ToShortDateString(); } }
        public string TimeCreated { get { return m_created.ToLongTimeString(); } }

        #endregion

        #region Sound

        private string SoundFile
        {
            get { return Path.ChangeExtension(m_fileName, ".wav"); }
        }

        /// <summary>The playing time of a PCM .wav file: its data size over its byte rate.</summary>
        public static TimeSpan WaveLength(string fileName)
        {
            byte[] wav = File.ReadAllBytes(fileName);
            int byteRate = BitConverter.ToInt32(wav, 28);
            int pos = 12;
            while (pos + 8 <= wav.Length)
            {
                int size = BitConverter.ToInt32(wav, pos + 4);
                if (Encoding.ASCII.GetString(wav, pos, 4) == "data")
                {
                    return TimeSpan.FromSeconds((double)size / byteRate);
                }
                pos += 8 + size;
            }
            return TimeSpan.Zero;
        }

        public int OwnerHwnd { set { m_ownerHwnd = value; } }

        /// <summary>No sound device here: playing waits the length of the .wav. When it ends or is stopped, not paused, the owner window is told (message 953).</summary>
        public void Play()
        {
            StopSound();
            m_soundLeft = WaveLength(SoundFile);
            m_soundOn = true;
            Resume();
        }

        public void Resume()
        {
            m_soundStarted = DateTime.Now;
            m_soundTimer = new System.Threading.Timer(SoundFinished, null, m_soundLeft, TimeSpan.FromMilliseconds(-1));
        }

        public void Pause()
        {
            StopSound();
            m_soundLeft -= DateTime.Now - m_soundStarted;
            if (m_soundLeft < TimeSpan.Zero)
            {
                m_soundLeft = TimeSpan.Zero;
            }
        }

        public void Stop()
        {
            SoundFinished(null);
        }

        private void StopSound()
        {
            if (m_soundTimer != null)
            {
                m_soundTimer.Dispose();
                m_soundTimer = null;
            }
        }

        private void SoundFinished(object state)
        {
            StopSound();
            if (m_soundOn)
            {
                m_soundOn = false;
                ValvobexBSWObjects.Win32.PostMessage(new IntPtr(m_ownerHwnd), 953, IntPtr.Zero, IntPtr.Zero);
            }
        }

        #endregion
    }
}
