// Stand-in for the USB DVR device and its DirectShow capture filter, which no machine here has.
// It keeps what is set and hands it back, and answers the identity calls with fixed values.
using System.Collections.Generic;

namespace DirectShowLib
{
	/// <summary>
	/// Takes the place of the capture filter that a caller casts to IUsbDvrSource. Every call
	/// returns S_OK (0).
	/// </summary>
	public class UsbDvrDevice : IUsbDvrSource
	{
		UsbSystemProperties props;
		long preFilterLevel, horizFilterDec, ipDistance, sharpness, testValue, outputLeft, outputRight;
		char iicGeneric;
		readonly Dictionary<int, char> iicBytes = new Dictionary<int, char> ();

		public int SetVideoSource (long source) { props.videoSource = source; return 0; }
		public int GetVideoSource (out long source) { source = props.videoSource; return 0; }
		public int SetVideoOut (long output) { props.videoOutput = output; return 0; }
		public int GetVideoOut (out long output) { output = props.videoOutput; return 0; }
		public int SetVideoStandard (long standard) { props.videoStandard = standard; return 0; }
		public int GetVideoStandard (out long standard) { standard = props.videoStandard; return 0; }
		public int SetTVChannel (long channel) { props.curTVChannel = channel; return 0; }
		public int GetTVChannel (out long channel) { channel = props.curTVChannel; return 0; }
		public int SetTVSignalType (long type) { props.TVSignalType = type; return 0; }
		public int GetTVSignalType (out long type) { type = props.TVSignalType; return 0; }
		public int SetTVCountry (long country) { props.countryCode = country; return 0; }
		public int GetTVCountry (out long country) { country = props.countryCode; return 0; }
		public int SetCountryChannelFrequencyTable (long country, long inputType, out long table) { table = props.channelFreqTable = country * 10 + inputType; return 0; }
		public int GetCountryChannelFrequencyTable (long country, long inputType, out long table) { table = props.channelFreqTable; return 0; }
		public int VideoSignalPresent (out long present) { present = 1; return 0; }
		public int GetChannelMinMax (out long min, out long max) { min = 2; max = 125; return 0; }
		public int GetVideoChannelFrequency (out long freq) { freq = 55250000 + (props.curTVChannel - 2) * 6000000; return 0; }
		public int WriteIICByte (char deviceAddress, char subAddress, char value) { iicBytes[deviceAddress << 16 | subAddress] = value; return 0; }
		public int ReadIICByte (char deviceAddress, char subAddress, out char value) { iicBytes.TryGetValue (deviceAddress << 16 | subAddress, out value); return 0; }
		public int SetAudioFrequency (long audioFrequency) { props.audioFrequency = audioFrequency; return 0; }
		public int GetAudioFrequency (out long audioFrequency) { audioFrequency = props.audioFrequency; return 0; }
		public int SetAudioEncodeFormat (long audioEncodeFormat) { props.audioEncodingFormat = audioEncodeFormat; return 0; }
		public int GetAudioEncodeFormat (out long audioEncodeFormat) { audioEncodeFormat = props.audioEncodingFormat; return 0; }
		public int SetSystemFormat (long systemFormat) { props.systemFormat = systemFormat; return 0; }
		public int GetSystemFormat (out long systemFormat) { systemFormat = props.systemFormat; return 0; }
		public int SetVideoResolution (long videoResolution) { props.videoResolution = videoResolution; return 0; }
		public int GetVideoResolution (out long videoResolution) { videoResolution = props.videoResolution; return 0; }
		public int SetVideoBitrate (long videoBitrate) { props.bitrate = videoBitrate; return 0; }
		public int GetVideoBitrate (out long videoBitrate) { videoBitrate = props.bitrate; return 0; }
		public int SetMuxFormat (long muxFormat) { props.muxFormat = muxFormat; return 0; }
		public int GetMuxFormat (out long muxFormat) { muxFormat = props.muxFormat; return 0; }
		public int GetUSBConnectSpeed (out long usbSpeed) { usbSpeed = 2; return 0; }
		public int Download8051Code () { return 0; }
		public int ConfigureI2CDevices () { return 0; }
		public int Download2288Code () { return 0; }
		public int Download2288Params () { return 0; }
		public int SetVariableBitrate (long vbr) { props.vbrSelected = vbr; return 0; }
		public int GetVariableBitrate (out long vbr) { vbr = props.vbrSelected; return 0; }
		public int GetMicrocodeVersion (out long version) { version = 0x0100; return 0; }
		public int PerformDivioTask (long divioProperties) { return 0; }
		public int SetPalType (long palType) { props.palType = palType; return 0; }
		public int GetPalType (out long palType) { palType = props.palType; return 0; }
		public int SetPreFilterLevel (long filterLevel) { preFilterLevel = filterLevel; return 0; }
		public int GetPreFilterLevel (out long filterLevel) { filterLevel = preFilterLevel; return 0; }
		public int SetHorizFilterDec (long decimation) { horizFilterDec = decimation; return 0; }
		public int GetHorizFilterDec (out long decimation) { decimation = horizFilterDec; return 0; }
		public int SetGOPLength (long gopLength) { props.gopLength = gopLength; return 0; }
		public int GetGOPLength (out long gopLength) { gopLength = props.gopLength; return 0; }
		public int SetIPDistance (long ipDistance) { this.ipDistance = ipDistance; return 0; }
		public int GetIPDistance (out long ipDistance) { ipDistance = this.ipDistance; return 0; }
		public int CheckSuddenHalt (char suddenHalt) { return 0; }
		public int InitializeUSBDevice () { return 0; }
		public int SetTemporalFiltering (long temporalFiltering) { props.temporal = temporalFiltering; return 0; }
		public int GetTemporalFiltering (out long temporalFiltering) { temporalFiltering = props.temporal; return 0; }
		public int Set8051LongTimeout (char longTimeOut) { return 0; }
		public int SetAudioBitrate (long audioBitrate) { props.audioBitrate = audioBitrate; return 0; }
		public int GetAudioBitrate (out long audioBitrate) { audioBitrate = props.audioBitrate; return 0; }
		public int SetAudio32To48Conversion (long convert) { props.audio32to48 = convert; return 0; }
		public int CheckDV (out long signal) { signal = 0; return 0; }
		public int TestWrite (long value) { testValue = value; return 0; }
		public int TestRead (out long value) { value = testValue; return 0; }
		public int CS92288MemTest (long testType) { return 0; }
		public int Download2288DiagCode () { return 0; }
		public int GetFilterVersion (out char version) { version = '1'; return 0; }
		public int GetStringDescriptor (out char desc) { desc = 'S'; return 0; }
		public int TestVideoDecoder (long value) { return 0; }
		public int AudioMute (long flag) { return 0; }
		public int WriteIICGeneric (char i2cdata) { iicGeneric = i2cdata; return 0; }
		public int ReadIICGeneric (out char i2cdata) { i2cdata = iicGeneric; return 0; }
		public int SetVideoBrightness (long value) { props.videoBrightness = value; return 0; }
		public int GetVideoBrightness (out long value) { value = props.videoBrightness; return 0; }
		public int SetVideoContrast (long value) { props.videoContrast = value; return 0; }
		public int GetVideoContrast (out long value) { value = props.videoContrast; return 0; }
		public int SetVideoHue (long value) { props.videoHue = value; return 0; }
		public int GetVideoHue (out long value) { value = props.videoHue; return 0; }
		public int SetVideoSaturation (long value) { props.videoSaturation = value; return 0; }
		public int GetVideoSaturation (out long value) { value = props.videoSaturation; return 0; }
		public int SetVideoSharpness (long value) { sharpness = value; return 0; }
		public int GetVideoSharpness (out long value) { value = sharpness; return 0; }
		public int GetMacroVision (out long macro) { macro = 0; return 0; }
		public int SetOutputAudioVolume (long left, long right) { outputLeft = left; outputRight = right; return 0; }
		public int GetOutputAudioVolume (out long left, out long right) { left = outputLeft; right = outputRight; return 0; }
		public int SetInputAudioVolume (long left, long right) { props.leftInputVolume = left; props.rightInputVolume = right; return 0; }
		public int GetInputAudioVolume (out long left, out long right) { left = props.leftInputVolume; right = props.rightInputVolume; return 0; }
		public int GetPidVid (out short pid, out short vid) { pid = unchecked ((short) 0x8001); vid = 0x1234; return 0; }
		public int TestDisconnect () { return 0; }
	}
}
