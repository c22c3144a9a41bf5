// Stand-in for the camera maker's IR SDK type library (IRSDKLib): a plain stand-in holding only
// the interfaces, enums and structs QuickReport uses. IRSDKClass implements them all.
namespace IRSDKLib
{
    public struct IRSDK_SIZE
    {
        public int cx;
        public int cy;
    }

    public struct MinMaxValue
    {
        public double value;
    }

    public enum AlarmType
    {
        AlarmNone = 0,
        ALMT_DEWPOINT = 1,
        ALMT_INSULATION = 2,
        AlarmDewPoint = ALMT_DEWPOINT,
        AlarmInsulation = ALMT_INSULATION
    }

    public enum TemperatureDisplayUnits
    {
        TDU_CELSIUS = 0,
        TDU_FAHRENHEIT = 1,
        TDU_KELVIN = 2
    }

    public enum IR_PREFSCALE_TYPE
    {
        IR_PREFSCALE_LINEEQ = 0,
        IR_PREFSCALE_MANUAL = 1
    }

    public enum IsothermTypes
    {
        IsothermTypeNone = 0,
        IsothermAbove = 1,
        IsothermBelow = 2,
        IsothermInterval = 3
    }

    public enum RotateDirection
    {
        RotateLeft = 0,
        RotateRight = 1
    }

    [System.Flags]
    public enum BitmapOverlay
    {
        BMPOVL_IMAGE = 1,
        BMPOVL_MEASFUNCS = 2,
        BMPOVL_SPOTS = 4,
        BMPOVL_LINES = 8,
        BMPOVL_AREAS = 16,
        BMPOVL_TEXTCOMMENTS = 32
    }

    public interface IRSDK
    {
    }

    public interface IImage
    {
        int TempUnit { set; }
        int DistUnit { set; }
        string TempUnitStr { get; }
        string DistUnitStr { get; }
        MinMaxValue Min { get; }
        MinMaxValue Max { get; }
        int Width { get; }
        int Height { get; }
        float ZoomFactor { get; }
        short ColorDistr { set; }
        short PrefScaleType { set; }
        int ImageCount { get; }
        int HasSound();
        int IsSeqFile();
        void Save(string fileName, short format);
        void Rotate(RotateDirection direction);
        void Zoom(float zoomFactor, int x, int y);
        void SaveAsCSV(string separator, int flag, int objectParameters, int textComments, string fileName);
        void MoveTo(int position);
        void MoveFirst();
        void MoveLast();
        void MoveNext();
        void MovePrev();
        int GetCurImgSeqPos();
    }

    public interface IImage2
    {
        int Width { get; }
        int Height { get; }
    }

    public interface IDib
    {
        void AutoAdjust();
        long GetBitmap(BitmapOverlay flags, IRSDK_SIZE size);
        long GetThumbNail(short width, short height);
    }

    public interface ITextComment
    {
        string UserComment { get; set; }
        string ImageDescription { get; }
        int Count { get; }
        void DeleteAll(int kind);
        void Add(string label, string value, int kind);
        void GetAt(int index, ref string label, ref string value);
    }

    public interface IObjectParameter
    {
        float AtmosphericTemperature { get; set; }
        float ObjectDistance { get; set; }
        float Emissivity { get; set; }
        float ReflectedTemperature { get; set; }
        float RelativeHumidity { get; set; }
        float MaxAtmosphericTemperature { get; }
        float MaxObjectDistance { get; }
        float MaxEmissivity { get; }
        float MaxReflectedTemperature { get; }
        float MaxRelativeHumidity { get; }
        float MinAtmosphericTemperature { get; }
        float MinObjectDistance { get; }
        float MinEmissivity { get; }
        float MinReflectedTemperature { get; }
        float MinRelativeHumidity { get; }
    }

    public interface IImageFusion
    {
        void GetEnable(ref int enable);
    }

    public interface IMeasurement
    {
        void GetFirstID(ref int position);
        void GetNextID(ref int position);
        void SaveAsCSV(int measurementId, string separator, int flag, int objectParameters, int textComments, string fileName);
        /// <summary>kind: 0 spot, 1 box area, 2 line; temperatures in the display unit.</summary>
        void GetInfo(int id, ref int kind, ref string label, ref double min, ref double max, ref double average);
    }

    public interface IIsotherm
    {
        int Count { get; }
        void GetIdFromIndex(int index, ref int id);
        void GetInfo(int id, ref IsothermTypes type, ref string name, ref double level, ref double interval);
        void Delete(int id);
    }

    public interface IAlarm
    {
        int Count { get; }
        void GetIdFromIndex(int index, ref int id);
        void GetAlarmType(int id, ref AlarmType type);
        int GetDewPointAlarm(int id, out double atmTemp, out double relHum);
        int GetInsulationAlarm(int id, out double indoorTemp, out double outdoorTemp, out double insulationLevel);
        void SetDewPointAlarm(int id, double atmTemp, double relHum);
        void SetInsulationAlarm(int id, double indoorTemp, double outdoorTemp, double insulationLevel);
        void AddDewPointAlarm(ref int id, double atmTemp, double relHum);
        void AddInsulationAlarm(ref int id, double indoorTemp, double outdoorTemp, double insulationLevel);
    }

    public interface IPalette
    {
        int UsePalFromNewImg { set; }
        void LoadFromFile(string fileName);
    }

    public interface IImageInfo
    {
        string CameraLens { get; }
        string CameraType { get; }
        string DateCreated { get; }
        string TimeCreated { get; }
    }

    public interface ISound
    {
        int OwnerHwnd { set; }
        void Play();
        void Resume();
        void Pause();
        void Stop();
    }
}
