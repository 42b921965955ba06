/*
 * Lists the installed ASIO drivers, then opens each one and prints its supported sample rates,
 * buffer size, output sample type and channel counts. Each driver runs in its own try block, so a
 * failing driver only prints an error and the loop moves on.
 */
using System;
using NAudio.Wave;
using NAudio.Wave.Asio;

namespace AsioDriverInfoApp
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Console.WriteLine("Available ASIO Drivers:");
            foreach (var asioDriver in AsioOut.GetDriverNames())
            {
                Console.WriteLine($"Driver Name: {asioDriver}");
                try
                {
                    // Disposing at the end of the block releases this driver before the next one
                    // is opened.
                    using (var asioOut = new AsioOut(asioDriver))
                    {
                        asioOut.InitRecordAndPlayback(null, 0, 48000);

                        Console.WriteLine("Initialized ASIO Output.");

                        bool supports44100 = asioOut.IsSampleRateSupported(44100);
                        Console.WriteLine($"  44100 Hz Supported: {supports44100}");

                        bool supports48000 = asioOut.IsSampleRateSupported(48000);
                        Console.WriteLine($"  48000 Hz Supported: {supports48000}");

                        int framesPerBuffer = asioOut.FramesPerBuffer;
                        Console.WriteLine($"  Frames Per Buffer: {framesPerBuffer}");

                        // Reads the non-public "driver" field by reflection and takes the first
                        // output channel's type; a driver with no output channels throws here, and
                        // the catch reports it.
                        AsioSampleType sampleType = ((AsioDriverExt)typeof(AsioOut).GetField("driver", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(asioOut)).Capabilities.OutputChannelInfos[0].type;
                        Console.WriteLine($"  Output Channel Sample Type: {sampleType}");

                        int inputChannels = asioOut.DriverInputChannelCount;
                        Console.WriteLine($"  Number of Input Channels: {inputChannels}");

                        int outputChannels = asioOut.DriverOutputChannelCount;
                        Console.WriteLine($"  Number of Output Channels: {outputChannels}");
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("  Error initializing driver or retrieving information: " + ex.Message);
                }
                Console.WriteLine();
                // Waits for Enter after each driver, so the list advances one driver per keypress.
                Console.ReadLine();
            }
        }
    }
}
