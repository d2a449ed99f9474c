/*
 * Exercises a managed wrapper around the ODE physics library outside of joints: its message
 * handler, the per-step body Move event, the refusal of Close while bodies remain, the random
 * generator and its matrix helpers, segment and box geometry, mass properties and rotation
 * conversions. Each test that creates ODE objects calls Initialize (or Initialize2) first and
 * Close last, and disposes every world, body, group and joint before Close, because Close throws
 * while any registered object remains. The random test sets DRandom.Seed itself before each check,
 * since the generator state is global.
 */
using System;
using System.Collections.Generic;
using Skill.Ode;
using Skill.Ode.Joints;
using Xunit;

namespace Skill.Ode.Tests.Library
{
    /// <summary>
    /// xUnit runs tests in the same named collection one at a time, so the process-wide
    /// Initialize/Close pairs and the shared random seed of these tests never interleave.
    /// </summary>
    [Collection("Ode")]
    public class EngineTests
    {
        const float HalfPi = (float)(Math.PI / 2);

        [Fact]
        public void MessageHandlerGetsOdesNumberAndTextOnlyWhileAttached()
        {
            DOde.Initialize();
            var got = new List<Tuple<int, string, object>>();
            // The handler receives the message number, the text and the caller's data object
            // unchanged.
            DMessageFunction handler = (n, m, d) => got.Add(Tuple.Create(n, m, d));
            var data = new object();
            DError.MessageHandler += handler;
            DError.GenerateMessage(7, "hello", data);
            Assert.Equal(Tuple.Create(7, "hello", data), got[0]);
            // ODE's own message: a world destroyed while one of its joints is in a group.
            var world = new DWorld();
            var group = new DJointGroup();
            var ball = new DBall(world, group);
            // The ball sits in a group, and the world's destruction below still reports a grouped
            // joint, so disposing this wrapper leaves the joint inside the group.
            ball.Dispose();
            world.Dispose();
            Assert.Equal(2, got.Count);
            // ODE's own warning arrives with number 0 and no user data.
            Assert.Equal(0, got[1].Item1);
            Assert.Equal("warning: destroying world containing grouped joints", got[1].Item2);
            Assert.Null(got[1].Item3);
            DError.MessageHandler -= handler;
            // With the handler detached, this message does not reach the list, so the count stays
            // at 2.
            DError.GenerateMessage(8, "to stderr", null);
            Assert.Equal(2, got.Count);
            // The group outlives the world here and is disposed only afterwards.
            group.Dispose();
            DOde.Close();
        }

        [Fact]
        public void MoveFiresOncePerStepOfAnEnabledBodyWhileAHandlerIsAttached()
        {
            DOde.Initialize();
            var world = new DWorld();
            var body = new DBody(world);
            var moved = new List<DBody>();
            DbodyCallbackHandler handler = b => moved.Add(b);
            body.Move += handler;
            world.Step(0.01f);
            world.Step(0.01f);
            // Two steps of an enabled body give one call each, and each call carries the body
            // itself.
            Assert.Equal(new[] { body, body }, moved);
            body.Disable();
            world.Step(0.01f);
            Assert.Equal(2, moved.Count);
            // Enabling again before detaching means the last step checks detaching alone, not the
            // disabled state.
            body.Enable();
            body.Move -= handler;
            world.Step(0.01f);
            Assert.Equal(2, moved.Count);
            body.Dispose();
            world.Dispose();
            DOde.Close();
        }

        [Fact]
        public void CloseRefusesWhileABodyRemainsAndNamesIt()
        {
            DOde.Initialize2(DOde.DInitializeOdeFlags.ManualThreadCleanup);
            // A return of 1 means the per-thread data was allocated.
            Assert.Equal(1, DOde.AllocateDataForThread(DOde.DAllocateOdeDataFlags.MaskAll));
            DOde.CleanupAllDataForThread();
            var world = new DWorld();
            var body = new DBody(world) { Name = "left over" };
            // Close fails while the body is still registered, and its message counts the remaining
            // objects and lists each one as ToString, then " : ", then its Name.
            var e = Assert.Throws<ApplicationException>(() => DOde.Close());
            Assert.Contains("1 Remained", e.Message);
            Assert.Contains(body.ToString() + " : left over", e.Message);
            // The failed Close leaves the library initialized, so the second Close after disposal
            // still has work to do.
            Assert.True(DOde.IsInitialized);
            body.Dispose();
            world.Dispose();
            Assert.True(world.Disposed);
            DOde.Close();
            Assert.False(DOde.IsInitialized);
        }

        /// <summary>
        /// One step of a linear congruential generator, wrapping modulo 2^32. For example,
        /// Lcg(0xFFFFFFFF) = 1013904223 - 1664525 = 1012239698.
        /// </summary>
        static uint Lcg(uint s) { return unchecked(1664525u * s + 1013904223u); }

        [Fact]
        public void RandomFollowsOdesGeneratorAndMatrixHelpersStayInTheirMatrices()
        {
            Assert.True(DRandom.TestRand());
            DRandom.Seed = 0xFFFFFFFF;
            // GetRandom advances the seed by one step and returns the new seed, so both equal the
            // single step from the set value.
            Assert.Equal(Lcg(0xFFFFFFFF), DRandom.GetRandom());
            Assert.Equal(Lcg(0xFFFFFFFF), DRandom.Seed);
            DRandom.Seed = 12345;
            // GetRandReal takes one step and divides by 0xffffffff, so the result lies in [0, 1].
            Assert.Equal((float)(Lcg(12345) / (double)0xffffffff), DRandom.GetRandReal());
            int r = DRandom.GetRandInt(5);
            Assert.InRange(r, 0, 4);

            // A 3x3 matrix takes 9 numbers and leaves the padding column alone.
            var m3 = new DMatrix3();
            DRandom.Seed = 99;
            DRandom.MakeRandomMatrix(m3, 2);
            uint s = 99;
            // The matrix draws 9 values. After the 9 draws, the next GetRandom is the 10th step
            // from seed 99.
            for (int i = 0; i < 10; i++) s = Lcg(s);
            Assert.Equal(s, DRandom.GetRandom());
            // Rows have a stride of 4, so flat indices 3, 7 and 11 are the padding column and stay
            // 0.
            Assert.Equal(0, m3[3] + m3[7] + m3[11]);
            for (int i = 0; i < 12; i++) Assert.InRange(m3[i], -2f, 2f);
            var n3 = new DMatrix3();
            for (int i = 0; i < 12; i++) n3[i] = m3[i];
            // Only one entry differs, by 0.5, so that is the maximum difference.
            n3[2, 1] += 0.5f;
            Assert.Equal(0.5f, DRandom.GetMaxDifference(m3, n3), 5);

            var m4 = new DMatrix4();
            m4.SetValue(1);
            // Entries with column greater than row become 0, and the diagonal and below keep the
            // value 1.
            DRandom.ClearUpperTriangle(m4);
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    Assert.Equal(j > i ? 0 : 1, m4[i, j]);
            var n4 = new DMatrix4();
            n4.SetValue(1);
            n4[3, 0] = 4;
            // The largest lower-triangle gap is at (3,0): 4 - 1 = 3.
            Assert.Equal(3, DRandom.GetMaxDifferenceLowerTriangle(m4, n4));
            m3.Dispose(); n3.Dispose(); m4.Dispose(); n4.Dispose();
        }

        [Fact]
        public void UtilitiesComputeClosestPointsAndBoxOverlap()
        {
            var a1 = new DVector3(0, 0, 0); var a2 = new DVector3(2, 0, 0);
            var b1 = new DVector3(1, 1, 1); var b2 = new DVector3(1, 1, -1);
            var c1 = new DVector3(); var c2 = new DVector3();
            // Segment a runs along x from 0 to 2, and segment b is vertical at x=1, y=1. The
            // nearest points are (1,0,0) on a and (1,1,0) on b, 1 apart.
            DUtility.ClosestLineSegmentPoints(a1, a2, b1, b2, c1, c2);
            Assert.Equal(new[] { 1f, 0, 0, 1, 1, 0 }, new[] { c1.X, c1.Y, c1.Z, c2.X, c2.Y, c2.Z });
            var side = new DVector3(1, 1, 1);
            var r = DMatrix3.Identity;
            // HalfPi/2 gives 45 degrees about z.
            var turned = DMatrix3.FromAxisAndAngle(0, 0, 1, HalfPi / 2);
            // Unit boxes 1.1 apart overlap only when one is turned 45 degrees (half diagonal 0.707).
            b1.Set(1.1f, 0, 0);
            Assert.False(DUtility.BoxTouchesBox(a1, r, side, b1, r, side));
            Assert.True(DUtility.BoxTouchesBox(a1, r, side, b1, turned, side));
            foreach (var v in new IDisposable[] { a1, a2, b1, b2, c1, c2, side, r, turned }) v.Dispose();
        }

        [Fact]
        public void MassShapesAndTransformsGiveOdesInertia()
        {
            // Tensor values for the box of mass 6 with sides 1, 2 and 3: 6*(4+9)/12 = 6.5,
            // 6*(1+9)/12 = 5, 6*(1+4)/12 = 2.5.
            var m = new DMass();
            m.SetBoxTotal(6, 1, 2, 3);
            Assert.True(DMass.Check(m));
            var I = m.InteriaTensor;
            // I11 = m(ly^2+lz^2)/12, I22 = m(lx^2+lz^2)/12, I33 = m(lx^2+ly^2)/12
            Assert.Equal(new[] { 6.5f, 5f, 2.5f }, new[] { I[0, 0], I[1, 1], I[2, 2] });
            var rz = DMatrix3.FromAxisAndAngle(0, 0, 1, HalfPi);
            // A 90-degree turn about z swaps the x and y moments, so I22 becomes 6.5. The tensor
            // read before the change reflects it, so InteriaTensor is read live.
            m.Rotate(rz);
            Assert.Equal(6.5f, I[1, 1], 5);
            // Parallel axes: moving the centre by (1,0,0) adds m to I22 and I33.
            m.Translate(1, 0, 0);
            Assert.Equal(new[] { 1f, 0, 0 }, new[] { m.Center.X, m.Center.Y, m.Center.Z });
            // 6.5 + 6*1^2 = 12.5.
            Assert.Equal(12.5f, I[1, 1], 4);
            var sphere = DMass.FromSphereTotal(2, 1);
            m.Add(sphere);
            Assert.Equal(8f, m.Mass);
            // Centre (6*1 + 2*0)/8 = 0.75. The sphere adds 2/5*2*1^2 = 0.8 to I22.
            Assert.Equal(0.75f, m.Center.X, 6);
            Assert.Equal(12.5f + 0.8f, I[1, 1], 4);
            // Going from mass 8 to 16 scales the whole tensor by 2, giving 2*13.3.
            m.Adjust(16);
            Assert.Equal(2 * 13.3f, I[1, 1], 3);
            sphere.SetZero();
            // A mass of zero fails Check.
            Assert.False(DMass.Check(sphere));
            m.Dispose(); sphere.Dispose(); rz.Dispose();
        }

        [Fact]
        public void RotationsQuaternionsAndProductsAgreeWithOde()
        {
            var r = DMatrix3.FromAxisAndAngle(0, 0, 1, HalfPi);
            // X maps to Y: column 0 is (0,1,0).
            Assert.Equal(0f, r[0, 0], 6);
            Assert.Equal(1f, r[1, 0], 6);
            var q = DQuaternion.FromAxisAndAngle(0, 0, 1, HalfPi);
            float c = (float)Math.Sqrt(0.5);
            Assert.Equal(new[] { 0f, 0 }, new[] { q.X, q.Y });
            // A 90-degree turn about z gives the quaternion (0, 0, sin 45, cos 45), with both
            // nonzero parts equal to sqrt(0.5).
            Assert.Equal(c, q.Z, 6);
            Assert.Equal(c, q.W, 6);
            var fromR = DQuaternion.FromRotation(r);
            Assert.Equal(c, fromR.W, 6);
            Assert.Equal(c, fromR.Z, 6);
            var fromQ = DMatrix3.FromQuaternion(q);
            // Mapping the x axis to (0,1,0) and the y axis to (-1,0,0) builds the same 90-degree
            // turn as r.
            var twoAxes = DMatrix3.From2Axes(0, 1, 0, -1, 0, 0);
            Assert.True(DRandom.GetMaxDifference(r, fromQ) < 1e-6f);
            Assert.True(DRandom.GetMaxDifference(r, twoAxes) < 1e-6f);
            var r2 = new DMatrix3();
            // Two 90-degree turns make 180 degrees, so x maps to -x.
            DMatrix3.Multiply0(r2, r, r);
            Assert.Equal(-1f, r2[0, 0], 6);
            var id = DMatrix3.Identity;
            // Multiply1 transposes its first factor. The transpose of a rotation times itself is
            // the identity.
            DMatrix3.Multiply1(r2, r, r);
            Assert.True(DRandom.GetMaxDifference(r2, id) < 1e-6f);
            var q2 = DQuaternion.Identity;
            Assert.Equal(1f, q2.W);
            // q*q is a 180-degree turn about z: (0, 0, 1, 0).
            q2.Multiply0(q, q);
            Assert.Equal(1f, q2.Z, 6);
            Assert.Equal(0f, q2.W, 6);
            var a = new DVector4(1, 2, 3, 4);
            // The dot product of its arguments covers all four components: 1+4+9+16 = 30.
            Assert.Equal(30f, a.Dot(a, a));
            foreach (var d in new IDisposable[] { r, q, fromR, fromQ, twoAxes, r2, id, q2, a }) d.Dispose();
        }
    }
}
