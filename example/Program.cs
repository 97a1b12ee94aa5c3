/*
 * Runs the device's setup calls, checks CHANNEL against the device's range and tunes to it, then
 * reads the device settings into one UsbSystemProperties record. It saves that record to FILE with
 * DataContractSerializer and reads it back, so the summary printed at the end comes from the file
 * rather than from memory. Every device call passes through Check, which ends the process on the
 * first failing HRESULT, so each later step can assume that all earlier calls succeeded.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using DirectShowLib;

namespace Example
{
	/// <summary>
	/// Sets up the device, tunes CHANNEL, reads the device's settings into a record and saves it to FILE.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Stops the program at the first call whose HRESULT signals failure.
		/// </summary>
		static void Check (int hr, string call)
		{
			// A negative HRESULT has its severity bit set, which marks failure; zero and positive
			// codes such as S_OK pass.
			if (hr < 0)
			{
				// X8 prints the int's bits as eight hex digits, so -1 shows as 0xFFFFFFFF.
				Console.Error.WriteLine ($"{call} failed: 0x{hr:X8}");
				// Exits at once with code 1 and never returns to the caller, so the next device
				// call never runs.
				Environment.Exit (1);
			}
		}

		static int Main (string[] args)
		{
			// Exit code 2 marks bad usage, while 1 marks a channel out of range or a failed device
			// call.
			if (args.Length != 2)
			{
				Console.Error.WriteLine ("usage: Example CHANNEL FILE");
				return 2;
			}

			// A real caller casts the device's capture filter: (IUsbDvrSource) captureFilter.
			IUsbDvrSource device = new UsbDvrDevice ();
			// The setup calls run in this fixed order before any tuning or reading, and the first
			// failure stops the program.
			Check (device.InitializeUSBDevice (), "InitializeUSBDevice");
			Check (device.Download8051Code (), "Download8051Code");
			Check (device.ConfigureI2CDevices (), "ConfigureI2CDevices");
			Check (device.Download2288Code (), "Download2288Code");
			Check (device.Download2288Params (), "Download2288Params");

			long min, max, channel, frequency;
			Check (device.GetChannelMinMax (out min, out max), "GetChannelMinMax");
			// The channel is rejected if it does not parse or falls outside the device's range, so
			// "abc" and any number below min both exit with code 1.
			if (!long.TryParse (args[0], out channel) || channel < min || channel > max)
			{
				Console.Error.WriteLine ($"channel must be a number from {min} to {max}");
				return 1;
			}
			Check (device.SetTVChannel (channel), "SetTVChannel");
			// The frequency is read after SetTVChannel, so it belongs to the newly tuned channel;
			// it is only printed, not stored in the record.
			Check (device.GetVideoChannelFrequency (out frequency), "GetVideoChannelFrequency");

			UsbSystemProperties record = new UsbSystemProperties ();
			Check (device.GetVideoBitrate (out record.bitrate), "GetVideoBitrate");
			Check (device.GetSystemFormat (out record.systemFormat), "GetSystemFormat");
			Check (device.GetMuxFormat (out record.muxFormat), "GetMuxFormat");
			Check (device.GetVideoResolution (out record.videoResolution), "GetVideoResolution");
			Check (device.GetVideoSource (out record.videoSource), "GetVideoSource");
			Check (device.GetVideoOut (out record.videoOutput), "GetVideoOut");
			Check (device.GetVideoStandard (out record.videoStandard), "GetVideoStandard");
			Check (device.GetTVChannel (out record.curTVChannel), "GetTVChannel");
			Check (device.GetTVSignalType (out record.TVSignalType), "GetTVSignalType");
			Check (device.GetGOPLength (out record.gopLength), "GetGOPLength");
			Check (device.GetAudioEncodeFormat (out record.audioEncodingFormat), "GetAudioEncodeFormat");
			Check (device.GetAudioFrequency (out record.audioFrequency), "GetAudioFrequency");
			Check (device.GetAudioBitrate (out record.audioBitrate), "GetAudioBitrate");
			Check (device.GetUSBConnectSpeed (out record.usbConnectSpeed), "GetUSBConnectSpeed");
			Check (device.GetTVCountry (out record.countryCode), "GetTVCountry");
			// This call takes the country code and signal type that lines above have just read
			// into the record, so it must come after both.
			Check (device.GetCountryChannelFrequencyTable (record.countryCode, record.TVSignalType, out record.channelFreqTable), "GetCountryChannelFrequencyTable");
			Check (device.GetPalType (out record.palType), "GetPalType");
			Check (device.GetVariableBitrate (out record.vbrSelected), "GetVariableBitrate");
			Check (device.GetVideoBrightness (out record.videoBrightness), "GetVideoBrightness");
			Check (device.GetVideoContrast (out record.videoContrast), "GetVideoContrast");
			Check (device.GetVideoHue (out record.videoHue), "GetVideoHue");
			Check (device.GetVideoSaturation (out record.videoSaturation), "GetVideoSaturation");
			Check (device.GetInputAudioVolume (out record.leftInputVolume, out record.rightInputVolume), "GetInputAudioVolume");
			Check (device.GetTemporalFiltering (out record.temporal), "GetTemporalFiltering");
			// psFileName is the record's only string field, and it holds the output path.
			record.psFileName = args[1];

			DataContractSerializer serializer = new DataContractSerializer (typeof (UsbSystemProperties));
			// File.Create overwrites an existing FILE, and the using block closes it before it is
			// reopened for reading.
			using (FileStream file = File.Create (args[1]))
				serializer.WriteObject (file, record);
			UsbSystemProperties loaded;
			using (FileStream file = File.OpenRead (args[1]))
				loaded = (UsbSystemProperties) serializer.ReadObject (file);

			short pid, vid;
			Check (device.GetPidVid (out pid, out vid), "GetPidVid");
			Console.WriteLine ($"loaded {loaded.psFileName}: channel {loaded.curTVChannel} ({frequency} Hz), video source {loaded.videoSource}, standard {loaded.videoStandard}, bitrate {loaded.bitrate}, audio frequency {loaded.audioFrequency}");
			// The casts to ushort read the raw 16 bits as unsigned, so a pid of -32767 prints as
			// 8001.
			Console.WriteLine ($"PID/VID: {(ushort) pid:X4}/{(ushort) vid:X4}");
			return 0;
		}
	}
}
