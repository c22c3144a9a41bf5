// Stand-in for the drawing and helper library Valvobex.ThermaDrawing: a small working
// replacement holding only the members QuickReport calls. Its classes wrap the IR SDK stand-in
// (IRSDKLib) and the EXIF tags of an Image.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Valvobex.ThermaDrawing
{
    /// <summary>Object parameters and their limits, as shown in the object parameters panel.</summary>
    public class ObjectParameters
    {
        public double AtmTemp, Distance, Emis, ReflTemp, RelHum;
        public double maxAtmTemp, maxDistance, maxEmis, maxReflTemp, maxRelHum;
        public double minAtmTemp, minDistance, minEmis, minReflTemp, minRelHum;
        public string TempUnit, DistUnit;
    }

    /// <summary>One text comment of an IR image.</summary>
    public class TextComment : IDisposable
    {
        private string m_label = string.Empty, m_value = string.Empty;

        public TextComment(IRSDKLib.ITextComment textComment, int index)
        {
            textComment.GetAt(index, ref m_label, ref m_value);
        }

        public string Label { get { return m_label; } }

        public string Value { get { return m_value; } }

        public void Dispose()
        {
        }
    }

    public enum MeasurmentType
    {
        Spot,
        Ellipse,
        Line,
        LabelValue,
        Rectangle,
        Polygon,
        Isotherm,
        Delta,
        Reference
    }

    /// <summary>One measurement or isotherm of an IR image, with its results in the display unit.</summary>
    public class Measurement
    {
        private double m_min, m_max, m_average;
        private string m_label = string.Empty;

        public Measurement(IRSDKLib.IMeasurement measurements, int id)
        {
            int kind = 0;
            measurements.GetInfo(id, ref kind, ref m_label, ref m_min, ref m_max, ref m_average);
            Type = kind == 0 ? MeasurmentType.Spot : kind == 1 ? MeasurmentType.Rectangle : MeasurmentType.Line;
        }

        /// <summary>An isotherm: above a level, below it, or an interval from it.</summary>
        public Measurement(IRSDKLib.IIsotherm isotherms, int id)
        {
            IRSDKLib.IsothermTypes type = IRSDKLib.IsothermTypes.IsothermTypeNone;
            double level = 0, interval = 0;
            isotherms.GetInfo(id, ref type, ref m_label, ref level, ref interval);
            Type = MeasurmentType.Isotherm;
            IRSDKLib.IImage image = (IRSDKLib.IImage)isotherms;
            m_min = type == IRSDKLib.IsothermTypes.IsothermBelow ? Math.Min(image.Min.value, level) : level;
            m_max = type == IRSDKLib.IsothermTypes.IsothermAbove ? image.Max.value :
                type == IRSDKLib.IsothermTypes.IsothermBelow ? level : level + interval;
        }

        public MeasurmentType Type { get; private set; }
        public string Label { get { return m_label; } }
        public double MinTemp { get { return m_min; } }
        public double MaxTemp { get { return m_max; } }
        public double AverageTemp { get { return m_average; } }

        public void GetIsothermInfo(ref double low, ref double high, ref string label)
        {
            low = m_min;
            high = m_max;
            label = m_label;
        }

        public void GetResult(ref double value, ref string result)
        {
            value = m_average;
            result = string.Empty;
        }
    }

    /// <summary>Reads the EXIF tags of an Image.</summary>
    public class ExifExtractor
    {
        public enum PropertyTags
        {
            PropertyTagImageDescription = 0x010E,
            PropertyTagEquipModel = 0x0110,
            PropertyTagDateTime = 0x0132,
            PropertyTagExifDTOrig = 0x9003,
            PropertyTagExifUserCmt = 0x9286,
            PropertyTagXPComment = 0x9C9C
        }

        private readonly Dictionary<int, string> m_tags = new Dictionary<int, string>();

        public void ExtractExifData(Image image)
        {
            m_tags.Clear();
            foreach (PropertyItem item in image.PropertyItems)
            {
                if (item.Value == null)
                {
                    continue;
                }
                string text;
                if (item.Id == (int)PropertyTags.PropertyTagXPComment)
                {
                    text = Encoding.Unicode.GetString(item.Value);
                }
                else if (item.Id == (int)PropertyTags.PropertyTagExifUserCmt && item.Value.Length >= 8)
                {
                    // The first 8 bytes name the character code.
                    string code = Encoding.ASCII.GetString(item.Value, 0, 8);
                    text = code.StartsWith("UNICODE") ? Encoding.Unicode.GetString(item.Value, 8, item.Value.Length - 8)
                        : Encoding.UTF8.GetString(item.Value, 8, item.Value.Length - 8);
                }
                else if (item.Type == 2 || item.Type == 1 || item.Type == 7)
                {
                    text = Encoding.UTF8.GetString(item.Value);
                }
                else
                {
                    continue;
                }
                m_tags[item.Id] = text.TrimEnd('\0', ' ');
            }
        }

        /// <summary>The text of a tag, or "" when the image has none.</summary>
        public string GetExifData(PropertyTags tag)
        {
            string text;
            return m_tags.TryGetValue((int)tag, out text) ? text : string.Empty;
        }
    }

    public class ThermaIRImage
    {
        /// <summary>True when the file holds the IR SDK stand-in's header.</summary>
        public static bool IsIRImage(string fileName)
        {
            return IRSDKLib.IRSDKClass.ReadHeader(fileName) != null;
        }
    }

    public class ThermaImage
    {
        /// <summary>The SDK's save formats.</summary>
        public enum ImageFormat
        {
            IrFormat = 0,
            BmpFormat = 1
        }
    }

    /// <summary>The Win32 calls of the library, done in managed code where Mono has no such call.</summary>
    public class DllImports
    {
        private static readonly Dictionary<string, uint> s_messages = new Dictionary<string, uint>();

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

        [DllImport("gdiplus.dll")]
        private static extern int GdipDisposeImage(IntPtr image);

        /// <summary>The same id for the same name, from 0xC000 on.</summary>
        public static uint RegisterWindowMessageApi(string name)
        {
            lock (s_messages)
            {
                uint id;
                if (!s_messages.TryGetValue(name, out id))
                {
                    id = (uint)(0xC000 + s_messages.Count);
                    s_messages[name] = id;
                }
                return id;
            }
        }

        public static string GetCommandLineApi()
        {
            return Environment.CommandLine;
        }

        /// <summary>Delivers the message to hWnd, or to every open form for HWND_BROADCAST (0xFFFF); does not wait.</summary>
        public static bool SendNotifyMessageApi(IntPtr hWnd, IntPtr msg, IntPtr wParam, IntPtr lParam)
        {
            if (hWnd != (IntPtr)0xFFFF)
            {
                return ValvobexBSWObjects.Win32.PostMessage(hWnd, (uint)msg, wParam, lParam);
            }
            foreach (Form form in Application.OpenForms)
            {
                ValvobexBSWObjects.Win32.PostMessage(form.Handle, (uint)msg, wParam, lParam);
            }
            return true;
        }

        public static int SendMessageApi(IntPtr hWnd, uint msg, int wParam, int lParam)
        {
            return SendMessage(hWnd, msg, wParam, lParam);
        }

        /// <summary>Frees a bitmap handle of Bitmap.GetHbitmap; under Mono that handle is a GDI+ image.</summary>
        public static bool DeleteObjectApi(IntPtr hObject)
        {
            return GdipDisposeImage(hObject) == 0;
        }
    }
}
