/*
 * Checks the module's workings below the wrappers: NativeValue copy and destroy on real handles,
 * the release that runs when a module domain unloads, and the exception kept when both start-up
 * and its cleanup fail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ATL;
using CrtImplementationDetails;
using Xunit;

namespace Tests
{
	public class ModuleTests
	{
		[Fact]
		public unsafe void NativeValueAssignsItsOwnHandleAndDestroyReleasesIt()
		{
			object nativeObject = new Pipe.CHbPipeCategory();
			long source = (long)Pipe.HandleTable.Open(nativeObject);
			long destination = (long)Pipe.HandleTable.Open(new Pipe.CHbPipeCategory());
			long held = destination;
			// destination already holds a handle, so the assignment must release that handle and
			// open a new one rather than reuse source's.
			NativeValue.AssignFrom((NativeValue*)&destination, (NativeValue*)&source);
			Assert.NotEqual(source, destination);
			Assert.Same(nativeObject, Pipe.HandleTable.Get((IntPtr)destination));
			Assert.Throws<KeyNotFoundException>(() => Pipe.HandleTable.Get((IntPtr)held));
			long assigned = destination;
			// Destroy zeroes the value and drops its entry, while source's handle to the same
			// object stays valid.
			NativeValue.Destroy((NativeValue*)&destination);
			Assert.Equal(0, destination);
			Assert.Throws<KeyNotFoundException>(() => Pipe.HandleTable.Get((IntPtr)assigned));
			Assert.Same(nativeObject, Pipe.HandleTable.Get((IntPtr)source));
		}

		/// <summary>
		/// Collects, across domains, what the unload handlers of a module domain saw.
		/// </summary>
		private class Recorder : MarshalByRefObject
		{
			public readonly List<string> Lines = new List<string>();

			public void Add(string line)
			{
				Lines.Add(line);
			}
		}

		[Fact]
		public void UnloadReleasesNativeObjectsNewestHandlerFirst()
		{
			Recorder recorder = new Recorder();
			// Statics belong to each domain, so the module starts afresh there and registers its
			// release inside that domain. Reusing this domain's setup lets it load the test
			// assemblies.
			AppDomain domain = AppDomain.CreateDomain("module", null, AppDomain.CurrentDomain.SetupInformation);
			// Recorder derives from MarshalByRefObject, so the module domain gets a proxy to it.
			// Its lines land in this domain's list, which outlives the unload.
			domain.SetData("recorder", recorder);
			domain.DoCallBack(StartModule);
			AppDomain.Unload(domain);
			// The newest handler runs first and still reads 50. The module's release, registered
			// between the two handlers, runs next, so the oldest handler finds the handle gone.
			Assert.Equal(new[] { "newest: 50", "oldest: released" }, recorder.Lines);
		}

		/// <summary>
		/// Runs in the module domain: one handler before the module starts, one after.
		/// </summary>
		private static void StartModule()
		{
			Recorder recorder = (Recorder)AppDomain.CurrentDomain.GetData("recorder");
			Welvivio.Hbim.DatabaseServices.Pipe pipe = new Welvivio.Hbim.DatabaseServices.Pipe(Pipe.HandleTable.Open(new Pipe.CHbPipe()), true);
			ModuleUninitializer._ModuleUninitializer.AddHandler((source, arguments) =>
			{
				try
				{
					recorder.Add("oldest: " + pipe.NominalDiameter);
				}
				catch (KeyNotFoundException)
				{
					recorder.Add("oldest: released");
				}
			});
			// The module starts here, between the two registrations, which places its release
			// between them in the unload order.
			pipe.NominalDiameter = 50;
			ModuleUninitializer._ModuleUninitializer.AddHandler((source, arguments) => recorder.Add("newest: " + pipe.NominalDiameter));
		}

		[Fact]
		public void HandlerExceptionKeepsBothExceptions()
		{
			ModuleLoadExceptionHandlerException exception = new ModuleLoadExceptionHandlerException(ModuleLoadException.Nested, new InvalidOperationException("primary"), new ArgumentException("nested"));
			string text = exception.ToString();
			Assert.Contains("primary", text);
			Assert.Contains("nested", text);
			BinaryFormatter formatter = new BinaryFormatter();
			using (MemoryStream stream = new MemoryStream())
			{
				// Serializing and reading back checks that the nested exception survives, along
				// with the message and the inner exception.
				formatter.Serialize(stream, exception);
				stream.Position = 0;
				ModuleLoadExceptionHandlerException copy = (ModuleLoadExceptionHandlerException)formatter.Deserialize(stream);
				Assert.Equal(ModuleLoadException.Nested, copy.Message);
				Assert.Equal("primary", copy.InnerException.Message);
				Assert.Equal("nested", copy.NestedException.Message);
			}
		}
	}
}
