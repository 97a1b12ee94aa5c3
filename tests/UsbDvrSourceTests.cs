/*
 * xUnit checks that UsbSystemProperties keeps its field layout through a native-memory round trip
 * and keeps its values through a DataContractSerializer round trip. A third check verifies that
 * IUsbDvrSource is declared as a COM interface whose methods return HRESULTs in declaration order.
 * FullRecord builds the filled record that both round trips compare against.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Xunit;

namespace DirectShowLib.Tests
{
	public class UsbDvrSourceTests
	{
		/// <summary>
		/// A record whose every field holds its own value, so that a lost or shifted field shows.
		/// </summary>
		static UsbSystemProperties FullRecord ()
		{
			// Held as object so that each SetValue writes into one boxed instance; with a value
			// type, passing a typed local would box a new copy on every call and lose the writes.
			object record = new UsbSystemProperties ();
			long value = 1000;
			foreach (FieldInfo field in typeof (UsbSystemProperties).GetFields ())
				field.SetValue (record, field.FieldType == typeof (string) ? (object) "capture.mpg" : value++);
			return (UsbSystemProperties) record;
		}

		[Fact]
		public void SettingsRecordKeepsTheDeviceLayoutThroughNativeMemory ()
		{
			// Pins the string field's byte offset, so adding, removing or resizing any field
			// before it fails this test.
			Assert.Equal (88, (int) Marshal.OffsetOf<UsbSystemProperties> ("psFileName"));

			UsbSystemProperties record = FullRecord ();
			IntPtr native = Marshal.AllocHGlobal (Marshal.SizeOf<UsbSystemProperties> ());
			try
			{
				// Passing false is needed because the block is freshly allocated and holds no old
				// string to free.
				Marshal.StructureToPtr (record, native, false);
				Assert.Equal (record, Marshal.PtrToStructure<UsbSystemProperties> (native));
				// Frees the native string copy made by StructureToPtr; FreeHGlobal below releases
				// only the block itself.
				Marshal.DestroyStructure<UsbSystemProperties> (native);
			}
			finally
			{
				Marshal.FreeHGlobal (native);
			}
		}

		[Fact]
		public void SettingsRecordIsSavedAndRestoredBySerializer ()
		{
			UsbSystemProperties record = FullRecord ();
			DataContractSerializer serializer = new DataContractSerializer (typeof (UsbSystemProperties));
			MemoryStream stream = new MemoryStream ();
			serializer.WriteObject (stream, record);
			// Rewinds the stream so ReadObject starts at the first written byte.
			stream.Position = 0;

			Assert.True (typeof (UsbSystemProperties).IsSerializable);
			Assert.Equal (record, (UsbSystemProperties) serializer.ReadObject (stream));
		}

		[Fact]
		public void InterfaceBindsAsTheDeviceInterfaceInSlotOrder ()
		{
			Type type = typeof (IUsbDvrSource);
			Assert.True (type.IsImport);
			Assert.Equal (new Guid ("41BE36E1-A949-11d6-99BC-00A0CCDA34F4"), type.GUID);
			Assert.Equal (ComInterfaceType.InterfaceIsIUnknown, type.GetCustomAttribute<InterfaceTypeAttribute> ().Value);

			// Sorting by metadata token recovers declaration order, which decides each method's
			// vtable slot in a COM import interface.
			MethodInfo[] methods = type.GetMethods ().OrderBy (method => method.MetadataToken).ToArray ();
			Assert.All (methods, method =>
			{
				// PreserveSig keeps the HRESULT as the int return value instead of turning
				// failures into exceptions.
				Assert.True (method.MethodImplementationFlags.HasFlag (MethodImplAttributes.PreserveSig), method.Name);
				Assert.Equal (typeof (int), method.ReturnType);
			});
			Assert.Equal (86, methods.Length);
			Assert.Equal ("SetVideoSource", methods.First ().Name);
			Assert.Equal ("TestDisconnect", methods.Last ().Name);
			Assert.True (type.GetMethod ("ReadIICByte").GetParameters ()[2].IsOut);
		}
	}
}
