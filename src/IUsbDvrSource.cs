/*
 * Declares the managed side of a COM interface for a USB DVR capture source, plus a flat structure
 * of capture settings. The interface is imported rather than implemented here: a caller gets it by
 * casting a COM object that supports its interface ID. Each call then goes straight to the
 * unmanaged method in the matching vtable slot. Every method hands back its raw status code
 * instead of throwing, and outputs come back through out parameters. The structure is not used by
 * any method in this interface, but its fields share names with many of the interface's get/set
 * pairs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
	#region Declarations


	/// <summary>
	/// Sequential layout lays out the fields in declared order when the struct is marshaled, so
	/// reordering, inserting or removing a field shifts the offsets of every field after it.
	/// Serializable lets formatters that honor that attribute persist the whole struct.
	/// </summary>
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct UsbSystemProperties
	{
		/// <summary>
		/// Each long field is 8 bytes, so the eleven fields from here through gopLength take bytes
		/// 0 to 87.
		/// </summary>
		public long bitrate;
		public long systemFormat;
		public long muxFormat;
		public long videoResolution;
		public long videoSource;
		public long videoOutput;
		public long videoStandard;
		public long curTVChannel;
		public long TVSignalType;
		public long psFileEnable;
		public long gopLength;
		/// <summary>
		/// The only non-long field; it sits at offset 88. As a marshaled string it occupies a
		/// pointer rather than inline characters, so it is 4 or 8 bytes depending on process
		/// bitness. Under default packing, audioEncodingFormat is aligned to offset 96 in both
		/// cases.
		/// </summary>
		public string psFileName;
		public long audioEncodingFormat;
		public long audioFrequency;
		public long audioBitrate;
		public long usbConnectSpeed;
		public long countryCode;
		public long channelFreqTable;
		public long palType;
		/// <summary>
		/// Has no same-named get/set pair in the interface.
		/// </summary>
		public long propChanges;
		public long dualDecode;
		public long audio32to48;
		public long vbrSelected;
		public long appFunctions;
		/// <summary>
		/// These four picture settings share names with the SetVideoBrightness, Contrast, Hue and
		/// Saturation pairs; sharpness has a pair there but no field here.
		/// </summary>
		public long videoBrightness;
		public long videoContrast;
		public long videoHue;
		public long videoSaturation;
		/// <summary>
		/// These fields share names with the values SetInputAudioVolume takes, but there are no
		/// output-volume fields to match GetOutputAudioVolume.
		/// </summary>
		public long leftInputVolume;
		public long rightInputVolume;
		/// <summary>
		/// These are the last fields, so the struct ends at the end of spatial.
		/// </summary>
		public long temporal;
		public long spatial;
	}


	#endregion

	#region COM Interfaces

	/// <summary>
	/// The Guid is the interface ID used by QueryInterface when a COM object is cast to this type.
	/// If the object does not support it, the cast throws InvalidCastException. InterfaceIsIUnknown
	/// puts the first declared method in the slot right after the three IUnknown methods. Each
	/// later method takes the next slot, so any reorder, insertion or deletion sends calls to the
	/// wrong native method.
	/// </summary>
	[ComImport,
	Guid("41BE36E1-A949-11d6-99BC-00A0CCDA34F4"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IUsbDvrSource
	{
		/// <summary>
		/// Preserving the signature returns the HRESULT as an int instead of turning failures into
		/// exceptions. A negative value means failure and zero means success, so callers must check
		/// it themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.I4)]
		int SetVideoSource (
			long source);

		/// <summary>
		/// Getters write their result through an out parameter. The value is only meaningful when
		/// the returned code signals success, because a failure here raises no exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVideoSource (
			out long source);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetVideoOut (
			long output);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVideoOut (
			out long output);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetVideoStandard (
			long standard);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVideoStandard (
			out long standard);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetTVChannel (
			long channel);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetTVChannel (
			out long channel);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetTVSignalType (
			long type);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetTVSignalType (
			out long type);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetTVCountry (
			long country);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetTVCountry (
			out long country);

		/// <summary>
		/// Although named as a setter, this also writes a table value back to the caller, so a
		/// variable must be supplied for the out argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetCountryChannelFrequencyTable (
			long country,
			long inputType,
			out long table);

		/// <summary>
		/// Country and inputType go in by value and select which table is read back.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetCountryChannelFrequencyTable (
			long country,
			long inputType,
			out long table);

		/// <summary>
		/// The presence result comes back as a long through the out parameter rather than as the
		/// return value. The return value is kept for the status code.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int VideoSignalPresent (
			out long present);

		/// <summary>
		/// Two separate outputs are written, so one call returns both ends of the channel range.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetChannelMinMax (
			out long min,
			out long max);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVideoChannelFrequency (
			out long freq);

		/// <summary>
		/// All three arguments are passed by value as char, in the order device address,
		/// sub-address, value.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int WriteIICByte (
			char deviceAddress,
			char subAddress,
			char value);

		/// <summary>
		/// Uses the same two address arguments as WriteIICByte, but the third argument is an
		/// output.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int ReadIICByte (
			char deviceAddress,
			char subAddress,
			out char value);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetAudioFrequency (
			long audioFrequency);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetAudioFrequency (
			out long audioFrequency);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetAudioEncodeFormat (
			long audioEncodeFormat);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetAudioEncodeFormat (
			out long audioEncodeFormat);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetSystemFormat (
			long systemFormat);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetSystemFormat (
			out long systemFormat);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetVideoResolution (
			long videoResolution);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVideoResolution (
			out long videoResolution);

		/// <summary>
		/// This is the only parameter marked In. A by-value parameter is already in-only, so the
		/// attribute does not change how it is marshaled.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetVideoBitrate (
			[In] long videoBitrate);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVideoBitrate (
			out long videoBitrate);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetMuxFormat (
			long muxFormat);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetMuxFormat (
			out long muxFormat);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetUSBConnectSpeed (
			out long usbSpeed);

		/// <summary>
		/// This call and the other no-argument download and configure calls report their outcome
		/// only through the returned code.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int Download8051Code ();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int ConfigureI2CDevices ();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int Download2288Code ();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int Download2288Params ();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetVariableBitrate (
			long vbr);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVariableBitrate (
			out long vbr);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetMicrocodeVersion (
			out long version);

		/// <summary>
		/// Takes a single long by value and returns nothing but the status code.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int PerformDivioTask (
			long divioProperties);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetPalType (
			long palType);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetPalType (
			out long palType);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetPreFilterLevel (
			long filterLevel);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetPreFilterLevel (
			out long filterLevel);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetHorizFilterDec (
			long decimation);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetHorizFilterDec (
			out long decimation);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetGOPLength (
			long gopLength);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetGOPLength (
			out long gopLength);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetIPDistance (
			long ipDistance);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetIPDistance (
			out long ipDistance);

		/// <summary>
		/// The char argument is passed in by value, not returned, so the caller gets nothing back
		/// but the status code.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int CheckSuddenHalt (
			char suddenHalt);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int InitializeUSBDevice ();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetTemporalFiltering (
			long temporalFiltering);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetTemporalFiltering (
			out long temporalFiltering);

		/// <summary>
		/// Like CheckSuddenHalt, this sends a char by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int Set8051LongTimeout (
			char longTimeOut);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetAudioBitrate (
			long audioBitrate);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetAudioBitrate (
			out long audioBitrate);

		/// <summary>
		/// Unlike most settings here, this one has no matching getter in the interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetAudio32To48Conversion (
			long convert);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int CheckDV (
			out long signal);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int TestWrite (
			long value);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int TestRead (
			out long value);

		/// <summary>
		/// Takes a test selector by value. Any result is reported only through the returned code.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int CS92288MemTest (
			long testType);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int Download2288DiagCode ();

		/// <summary>
		/// Returns a single char through the out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetFilterVersion (
			out char version);

		/// <summary>
		/// The out parameter is a single char, so this declaration returns one character.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetStringDescriptor (
			out char desc);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int TestVideoDecoder (
			long value);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int AudioMute (
			long flag);

		/// <summary>
		/// Sends a single char value, which is the only payload this declaration passes.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int WriteIICGeneric (
			char i2cdata);

		/// <summary>
		/// Reads back a single char through the out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int ReadIICGeneric (
			out char i2cdata);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetVideoBrightness (
			long value);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVideoBrightness (
			out long value);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetVideoContrast (
			long value);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVideoContrast (
			out long value);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetVideoHue (
			long value);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVideoHue (
			out long value);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetVideoSaturation (
			long value);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVideoSaturation (
			out long value);

		/// <summary>
		/// Sharpness is the one picture control in this interface with no matching field in
		/// UsbSystemProperties.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetVideoSharpness (
			long value);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetVideoSharpness (
			out long value);

		/// <summary>
		/// Reports its value only through the out long, with no input arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetMacroVision (
			out long macro);

		/// <summary>
		/// Left comes before right here and in the three volume methods that follow. The argument
		/// order must match the native slot's parameter order.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetOutputAudioVolume (
			long left,
			long right);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetOutputAudioVolume (
			out long left,
			out long right);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetInputAudioVolume (
			long left,
			long right);

		/// <summary>
		/// Both channels are written in one call, left into the first out argument and right into
		/// the second.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetInputAudioVolume (
			out long left,
			out long right);

		/// <summary>
		/// Both outputs are 16-bit shorts, written in the order pid then vid.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetPidVid (
			out short pid,
			out short vid);

		/// <summary>
		/// This is the last vtable slot this interface declares, so any new method must be appended
		/// after it to keep earlier slots in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.I4)]
		int TestDisconnect ();
	}

	#endregion
}
