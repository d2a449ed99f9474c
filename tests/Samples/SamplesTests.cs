using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Samples;
using Skill.Ode;
using Xunit;

namespace Skill.Ode.Tests.Samples
{
    /// <summary>
    /// The demo program, run as a user runs it: keys on standard input, one line a frame, and the
    /// frames it prints (see stubs/Xna/Game.cs).
    /// </summary>
    [Collection("Ode")]
    public class SamplesTests
    {
        static readonly string[] MenuItems = { "Basket", "Buggy", "Chain1", "Chain2", "Crash", "Hinge" };

        /// <summary>
        /// Runs the program in a new working folder (or the given one) and returns its frames, each
        /// the list of lines that frame printed, by input line number.
        /// </summary>
        static Dictionary<int, List<string>> Run(string folder, IEnumerable<string> keys)
        {
            var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Samples.dll") + "\"")
            {
                WorkingDirectory = folder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            using (Process p = Process.Start(start))
            {
                var error = p.StandardError.ReadToEndAsync();
                foreach (string line in keys)
                    p.StandardInput.WriteLine(line);
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(120000));
                Assert.True(p.ExitCode == 0, error.Result);

                var frames = new Dictionary<int, List<string>>();
                List<string> current = null;
                foreach (string line in output.Split('\n'))
                {
                    if (line.StartsWith("frame "))
                        frames[int.Parse(line.Substring(6))] = current = new List<string>();
                    else if (line.Length > 0)
                        current.Add(line);
                }
                return frames;
            }
        }

        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "samples-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Keys that open menu item index from the top, let the demo run frames, then leave it.
        /// </summary>
        static List<string> EnterDemo(int index, int frames, string held = "")
        {
            var keys = new List<string>();
            for (int i = 0; i < index; i++)
                keys.AddRange(new[] { "Down", "" });
            keys.Add("Enter");
            keys.AddRange(Enumerable.Repeat(held, frames));
            keys.AddRange(new[] { "Escape", "" });
            return keys;
        }

        static List<string> Meshes(List<string> frame)
        {
            return frame.Where(l => l.StartsWith("mesh ")).ToList();
        }

        [Fact]
        public void MenuWrapsSavesItsPositionAndRestoresIt()
        {
            string folder = NewFolder();
            var frames = Run(folder, new[] { "", "Up", "", "Escape" });
            Assert.Equal(new[] { "Ode Demos" }.Concat(MenuItems), frames[1].Take(7));
            Assert.Contains(frames[1], l => l.StartsWith("Memory : "));
            // Up from the first item wraps to the last one, which is saved at exit.
            Assert.Equal("5", File.ReadAllLines(Path.Combine(folder, "LaseDemo.txt"))[1]);

            // The next start begins there: Down wraps back to the first item.
            Run(folder, new[] { "Down", "", "Escape" });
            Assert.Equal("0", File.ReadAllLines(Path.Combine(folder, "LaseDemo.txt"))[1]);
        }

        [Theory]
        [InlineData("Basket", 0)]
        [InlineData("Buggy", 1)]
        [InlineData("Chain1", 2)]
        [InlineData("Chain2", 3)]
        [InlineData("Crash", 4)]
        [InlineData("Hinge", 5)]
        public void DemoMovesItsShapesAndCanBeEnteredAgain(string name, int index)
        {
            var keys = EnterDemo(index, 60);
            keys.AddRange(EnterDemo(0, 5));
            keys.Add("Escape");
            var frames = Run(NewFolder(), keys);

            int enter = 2 * index + 1;
            List<string> first = Meshes(frames[enter + 1]), last = Meshes(frames[enter + 60]);
            Assert.NotEmpty(first);
            Assert.Equal(first.Count, last.Count);
            Assert.NotEqual(first, last);
            // Escape went back to the menu, and the demo started again from the same place.
            Assert.Contains(name, frames[enter + 62]);
            Assert.Equal(first, Meshes(frames[enter + 64]));
        }

        [Fact]
        public void BuggyDrivesOnTheGroundAndF1ShowsItsHelp()
        {
            var keys = EnterDemo(1, 80, "Up");
            keys.Insert(4, "F1");
            keys.Add("Escape");
            var frames = Run(NewFolder(), keys);

            Assert.Contains("Press: Up to increase speed.", frames[5]);
            Assert.DoesNotContain("Press: Up to increase speed.", frames[4]);
            // The chassis is the second shape: it moves along X and stays above the ground.
            float[] start = Position(Meshes(frames[5])[1]), end = Position(Meshes(frames[83])[1]);
            Assert.True(Math.Abs(end[0] - start[0]) > 0.5f);
            Assert.InRange(end[1], 0.1f, 1f);
        }

        static float[] Position(string mesh)
        {
            string inside = mesh.Substring(mesh.IndexOf('(') + 1).TrimEnd(')');
            return inside.Split(',').Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }

        class Framework : DemoFramework
        {
            protected override void CreateMenuItems()
            {
            }

            protected override void Initialize()
            {
                base.Initialize();
                Exit();
            }
        }

        [Fact]
        public void CameraKeysMoveTheCamera()
        {
            var framework = new Framework();
            var camera = new Camera(new Vector3(0, 5, -20), MathHelper.Pi, 0, 0, Vector3.Up, 300f);
            camera.Update();
            var handler = new CameraHandler(framework, camera, 0.0001f, 0.005f);
            var frame = new GameTime(TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.FromMilliseconds(20));

            // Turned half round, the camera looks along +Z: W moves it forward, S back; Q rises, E sinks.
            foreach (var step in new (Keys, float, float, float)[] { (Keys.W, 0, 0, 0.1f), (Keys.S, 0, 0, -0.1f), (Keys.Q, 0, 0.1f, 0), (Keys.E, 0, -0.1f, 0), (Keys.A, 0.1f, 0, 0), (Keys.D, -0.1f, 0, 0) })
            {
                Vector3 before = camera.Position;
                framework.Keyboard = new KeyboardState(step.Item1);
                handler.Update(frame);
                Vector3 moved = camera.Position - before;
                Assert.Equal(step.Item2, moved.X, 4);
                Assert.Equal(step.Item3, moved.Y, 4);
                Assert.Equal(step.Item4, moved.Z, 4);
            }
        }

        [Fact]
        public void OdeMessagesAreWrittenToErrorsTxt()
        {
            File.WriteAllText("Errors.txt", "old");
            using (var framework = new Framework())
                framework.Run();
            // The file is started anew, then takes each message ODE reports.
            Assert.False(File.Exists("Errors.txt"));
            DError.GenerateMessage(3, "a message from ODE", null);
            Assert.Equal("a message from ODE", File.ReadAllLines("Errors.txt")[1]);
        }
    }
}
