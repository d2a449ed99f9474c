using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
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

        /// <summary>The numbers in the parentheses that follow label in a printed line.</summary>
        static float[] Numbers(string line, string label = " at (")
        {
            int start = line.IndexOf(label) + label.Length;
            return line.Substring(start, line.IndexOf(')', start) - start).Split(',').Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }

        static string Text(string line)
        {
            return line.Substring(0, line.LastIndexOf(" at ("));
        }

        [Fact]
        public void MenuSlidesOutTheSelectionWrapsSavesItsPositionAndRestoresIt()
        {
            string folder = NewFolder();
            var keys = Enumerable.Repeat("", 10).Append("Up").Concat(Enumerable.Repeat("", 10)).Append("Escape");
            var frames = Run(folder, keys);
            Assert.Equal(new[] { "Ode Demos" }.Concat(MenuItems), frames[1].Take(7).Select(Text));
            Assert.Contains(frames[1], l => l.StartsWith("Memory : "));
            // The selected entry has slid 20 pixels right of the others; Up from the first item
            // wraps to the last one, which slides out as the first slides back.
            Assert.Equal(new[] { 110f, 90f }, new[] { Numbers(frames[10][1])[0], Numbers(frames[10][6])[0] });
            Assert.Equal(new[] { 90f, 110f }, new[] { Numbers(frames[21][1])[0], Numbers(frames[21][6])[0] });
            // The last item is saved at exit.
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
            Assert.Contains(frames[enter + 62], l => Text(l) == name);
            Assert.Equal(first.Select(l => Numbers(l)), Meshes(frames[enter + 64]).Select(l => Numbers(l)));
        }

        [Fact]
        public void BuggyDrivesOnTheGroundAndF1ShowsItsHelp()
        {
            var keys = EnterDemo(1, 80, "Up");
            keys.Insert(4, "F1");
            keys.Add("Escape");
            var frames = Run(NewFolder(), keys);

            Assert.Contains(frames[5], l => l.StartsWith("Press: Up to increase speed."));
            Assert.DoesNotContain(frames[4], l => l.StartsWith("Press: Up to increase speed."));
            // The chassis is the second shape: it moves along X and stays above the ground.
            float[] start = Numbers(Meshes(frames[5])[1]), end = Numbers(Meshes(frames[83])[1]);
            Assert.True(Math.Abs(end[0] - start[0]) > 0.5f);
            Assert.InRange(end[1], 0.1f, 1f);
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
        public void CameraKeysAndMouseDragMoveTheViewNotTheShapes()
        {
            // Chain1 (opened at line 5), left alone and with the camera moved: W flies it forward
            // for 30 frames, then the pointer goes to the centre, the left button is pressed there
            // and it drags the pointer 100 pixels left.
            var moves = Enumerable.Repeat("W", 30).Concat(new[] { "Mouse=400,300", "LeftButton" })
                .Concat(new[] { 380, 360, 340, 320, 300 }.Select(x => "LeftButton Mouse=" + x + ",300")).ToList();
            var still = EnterDemo(2, 0);
            still.InsertRange(5, Enumerable.Repeat("", moves.Count));
            still.Add("Escape");
            var moved = EnterDemo(2, 0);
            moved.InsertRange(5, moves);
            moved.Add("Escape");
            Dictionary<int, List<string>> a = Run(NewFolder(), still), b = Run(NewFolder(), moved);

            List<string> shapes = Meshes(a[35]), flown = Meshes(b[35]);
            Assert.Equal(shapes.Select(l => Numbers(l)), flown.Select(l => Numbers(l)));
            Assert.NotEqual(shapes.Select(l => Numbers(l, "on screen (")[0]), flown.Select(l => Numbers(l, "on screen (")[0]));
            // The ground (the first shape) does not move: pressing alone does not turn the view,
            // dragging does.
            Func<int, float[]> ground = line => Numbers(Meshes(b[line])[0], "on screen (");
            Assert.Equal(ground(36), ground(37));
            Assert.NotEqual(ground(37), ground(42));
        }

        [Fact]
        public void CameraRebuildsItsViewForEachSettingAndKeepsLookAtUnitLength()
        {
            var camera = new Camera(new Vector3(0, 5, -20), MathHelper.Pi, -MathHelper.Pi / 20f, 0, Vector3.Up, 300f);
            camera.Update();
            // Each projection setting reaches ViewProjection at the next Update.
            foreach (Action change in new Action[] { () => camera.FieldOfView = 1, () => camera.NearClipPlane = 1,
                () => camera.FarClipPlane = 50, () => camera.Viewport = new Viewport { Width = 400, Height = 400 } })
            {
                Matrix before = camera.ViewProjection;
                change();
                camera.Update();
                Assert.NotEqual(before, camera.ViewProjection);
                Assert.Equal(camera.View * camera.Projection, camera.ViewProjection);
            }
            // A target 5 away gives a unit look, so Move goes the given distance.
            camera.TargetPosition = new Vector3(0, 5, -15);
            camera.Move(0, 0, 2);
            Assert.Equal(new Vector3(0, 5, -18), camera.Position);
            // A look with a new yaw and a pitch gives back that yaw and pitch, and keeps its direction.
            Vector3 look = Matrix.CreateFromYawPitchRoll(1, 0.3f, 0).Forward;
            camera.Direction = look;
            camera.RebuildYawPitch();
            Vector3 turned = camera.Direction;
            Assert.Equal(new[] { 1f, 0.3f, look.X, look.Y, look.Z }.Select(v => MathF.Round(v, 4)),
                new[] { camera.Yaw, camera.Pitch, turned.X, turned.Y, turned.Z }.Select(v => MathF.Round(v, 4)));
        }

        [Fact]
        public void DisposingOneOdeLeavesTheLibraryToAnotherStillInUse()
        {
            var first = new global::Samples.Common.Ode();
            var second = new global::Samples.Common.Ode();
            first.Dispose();
            Assert.True(DOde.IsInitialized);
            second.World.Step(0.1f);
            second.Dispose();
            Assert.False(DOde.IsInitialized);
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
