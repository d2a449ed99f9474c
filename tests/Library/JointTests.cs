/*
 * Builds small ODE worlds and checks joint behaviour through the managed wrapper: a fixed joint
 * with a chain of balls under gravity, hinge and slider torques, forces and motor with a stop,
 * joint groups being emptied and disposed, joint feedback, and queries for the joints between two
 * bodies. Bodies come from NewBody, which gives each a sphere mass of radius 0.5 so that expected
 * velocities follow from its inertia. Each test initializes ODE, creates a world, steps it, then
 * disposes joints, groups, bodies and the world before Close.
 */
using System;
using Skill.Ode;
using Skill.Ode.Joints;
using Xunit;

namespace Skill.Ode.Tests.Library
{
    [Collection("Ode")]
    public class JointTests
    {
        /// <summary>
        /// A solid sphere of radius 0.5 and the given mass. Disposing m right after assignment
        /// works because the body keeps its own mass, as the inertia-based results in the hinge
        /// test show.
        /// </summary>
        static DBody NewBody(DWorld world, float x, float y, float z, float mass = 1)
        {
            var body = new DBody(world);
            var m = new DMass();
            m.SetSphereTotal(mass, 0.5f);
            body.Mass = m;
            m.Dispose();
            body.Position = new DVector3(x, y, z);
            return body;
        }

        static float Distance(DVector3 a, DVector3 b)
        {
            float dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return MathF.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        [Fact]
        public void AChainOfBallsHangsAtItsAnchorLengths()
        {
            DOde.Initialize();
            var world = new DWorld();
            world.Gravity = new DVector3(0, -10, 0);
            var group = new DJointGroup();
            // A body fixed to the world at (0,10,0); two balls swing from it, each anchored at the
            // centre of the body above, 1 apart.
            var top = NewBody(world, 0, 10, 0);
            var b1 = NewBody(world, 1, 10, 0);
            var b2 = NewBody(world, 2, 10, 0);
            var fix = new DFixed(world, group);
            // Attaching to null ties the body to the static world. SetFixed then holds it where it
            // is now.
            fix.Attach(top, null);
            fix.SetFixed();
            var ball1 = new DBall(world);
            ball1.Attach(top, b1);
            // The anchor is set after Attach, because ODE records it relative to the bodies
            // attached when it is set. Placing it at the centre of the body above gives the 1-unit
            // rope length.
            ball1.Anchor1 = new DVector3(0, 10, 0);
            var ball2 = new DBall(world, null);
            ball2.Attach(b1, b2);
            ball2.Anchor1 = new DVector3(1, 10, 0);
            for (int i = 0; i < 100; i++)
                world.Step(0.01f);
            Assert.Equal(10, top.Position.Y, 2);
            Assert.Equal(0, top.Position.X, 2);
            Assert.Equal(1, Distance(b1.Position, top.Position), 2);
            Assert.Equal(1, Distance(b2.Position, b1.Position), 2);
            // After 100 steps of 0.01 under gravity 10, the lower ball has swung well below the
            // anchor height.
            Assert.True(b2.Position.Y < 9.5f);

            Assert.Equal(DJointType.Ball, ball2.Type);
            ball1.Dispose();
            ball2.Dispose();
            // Joints are disposed before their group, and all of them before the bodies and the
            // world.
            fix.Dispose();
            group.Dispose();
            top.Dispose();
            b1.Dispose();
            b2.Dispose();
            world.Dispose();
            DOde.Close();
        }

        [Fact]
        public void HingeMotorTurnsItsBodyStopsHoldItAndJointTorquesAndForcesMoveBodies()
        {
            DOde.Initialize();
            var world = new DWorld();
            // Sphere of mass 2, radius 0.5: I = 2/5 m r^2 = 0.2.
            var wheel = NewBody(world, 0, 0, 0, 2);
            var hinge = new DHinge(world, null);
            hinge.Attach(wheel, null);
            hinge.Anchor1 = new DVector3(0, 0, 0);
            hinge.Axis = new DVector3(0, 0, 2);
            // The axis is stored normalized, so (0,0,2) reads back as (0,0,1).
            Assert.Equal(1, hinge.Axis.Z, 5);
            var sled = NewBody(world, 5, 0, 0, 2);
            var slider = new DSlider(world, null);
            slider.Attach(sled, null);
            slider.Axis = new DVector3(1, 0, 0);

            const float h = 0.01f;
            // These torque and force values act for a single step only. With torque 0.5 and
            // inertia 0.2, the angular acceleration is 2.5, so one step of 0.01 gives a rate of
            // 0.025.
            hinge.AddTorque(0.5f);
            slider.AddForce(4);
            world.Step(h);
            Assert.Equal(0.5f / 0.2f * h, hinge.AngleRate, 4);
            Assert.Equal(0.5f / 0.2f * h, wheel.AngularVelocity.Z, 4);
            Assert.Equal(4f / 2 * h, slider.PositionRate, 4);
            // Force 4 on mass 2 gives velocity 0.02 after one step. Position advances with the new
            // velocity, giving 0.02*0.01 = 0.0002 instead of the half-h^2 result.
            Assert.Equal(4f / 2 * h * h, slider.Position, 5);

            // Motor: reaches Velocity in one step when FMax allows the torque I*dv/h = 39.5.
            hinge.SetParam(DJointParameters.Velocity, 2);
            hinge.SetParam(DJointParameters.FMax, 100);
            world.Step(h);
            Assert.Equal(2, hinge.AngleRate, 2);
            // The angle is the first step's 0.025*h plus the motor's 2*h in the second step,
            // 0.02025 in total.
            Assert.Equal(0.025f * h + 2 * h, hinge.Angle, 3);

            // A stop at 0.3 rad holds the body against the motor.
            hinge.SetParam(DJointParameters.HiStop, 0.3f);
            for (int i = 0; i < 100; i++)
                world.Step(h);
            // Over 100 steps the motor drives the hinge into the stop, which then holds it at 0.3
            // with no motion.
            Assert.Equal(0.3f, hinge.Angle, 2);
            Assert.Equal(0, hinge.AngleRate, 2);

            hinge.Dispose();
            slider.Dispose();
            wheel.Dispose();
            sled.Dispose();
            world.Dispose();
            DOde.Close();
        }

        [Fact]
        public void GroupEmptyAndDisposeDestroyItsJointsAndUnregisterThem()
        {
            DOde.Initialize();
            var world = new DWorld();
            var a = NewBody(world, 0, 0, 0);
            var b = NewBody(world, 1, 0, 0);
            var group = new DJointGroup();
            var ball = new DBall(world, group);
            var hinge = new DHinge(world, group);
            ball.Attach(a, b);
            hinge.Attach(a, b);
            // Indexing the group returns the same wrapper object that was created for the joint.
            Assert.Same(ball, group[0]);
            Assert.Equal(2, a.NumJoints);

            // Emptying destroys both joints: the bodies lose them, the wrappers are unregistered
            // and lose their container, and the index slot reads null.
            group.Empty();
            Assert.Equal(0, a.NumJoints);
            Assert.False(DJoint.AreConnected(a, b));
            Assert.False(ball.IsRegistered);
            Assert.Null(group[0]);
            Assert.Null(ball.Container);

            // The group is reused; disposing it destroys what it holds.
            var slider = new DSlider(world, group);
            slider.Attach(a, b);
            Assert.Equal(1, a.NumJoints);
            // Disposing the group destroys the slider it holds, just as Empty did.
            group.Dispose();
            Assert.True(group.Disposed);
            Assert.Equal(0, a.NumJoints);
            Assert.False(slider.IsRegistered);

            // The wrappers no longer own their joints: disposing them destroys nothing twice.
            ball.Dispose();
            hinge.Dispose();
            slider.Dispose();
            a.Dispose();
            b.Dispose();
            world.Dispose();
            DOde.Close();
        }

        [Fact]
        public void FeedbackReportsTheForceTheJointApplied()
        {
            DOde.Initialize();
            var world = new DWorld();
            world.Gravity = new DVector3(0, -10, 0);
            // Mass 2 hanging at rest 1 below a ball joint to the world: the joint holds m*g up.
            var body = NewBody(world, 0, -1, 0, 2);
            var ball = new DBall(world);
            ball.Attach(body, null);
            ball.Anchor1 = new DVector3(0, 0, 0);
            var feedback = new DJointFeedback();
            // Assigning a feedback block makes each step write the joint's forces on the attached
            // bodies into it.
            ball.Feedback = feedback;
            world.Step(0.01f);
            // The joint holds m*g = 2*10 = 20 up on the body, with no sideways force and no twist.
            Assert.Equal(20, feedback.Force1.Y, 1);
            Assert.Equal(0, feedback.Force1.X, 4);
            Assert.Equal(0, feedback.Torque1.Z, 4);

            // Without feedback ODE writes nothing more into the block.
            ball.Feedback = null;
            Assert.Null(ball.Feedback);
            feedback.Force1 = new DVector3(0, 0, 0);
            world.Step(0.01f);
            // After detaching, stepping leaves the reset block at 0.
            Assert.Equal(0, feedback.Force1.Y);

            ball.Dispose();
            feedback.Dispose();
            body.Dispose();
            world.Dispose();
            DOde.Close();
        }

        [Fact]
        public void ConnectionsFindTheWrappersOfTheJointsBetweenBodies()
        {
            DOde.Initialize();
            var world = new DWorld();
            var a = NewBody(world, 0, 0, 0);
            var b = NewBody(world, 1, 0, 0);
            var c = NewBody(world, 2, 0, 0);
            var ball = new DBall(world);
            var hinge = new DHinge(world, null);
            var slider = new DSlider(world, null);
            ball.Attach(a, b);
            hinge.Attach(a, b);
            slider.Attach(b, c);
            // The query order between two joints on the same pair is not fixed by these checks, so
            // results are matched against this set.
            var ab = new DJoint[] { ball, hinge };

            Assert.True(DJoint.AreConnected(a, b));
            Assert.False(DJoint.AreConnected(a, c));
            Assert.Equal(2, DJoint.GetConnectingJointListCount(a, b));
            Assert.Equal(0, DJoint.GetConnectingJointListCount(a, c));
            var first = DJoint.GetConnectingJointList(a, b, 0);
            var second = DJoint.GetConnectingJointList(a, b, 1);
            Assert.Contains(first, ab);
            Assert.Contains(second, ab);
            Assert.NotSame(first, second);
            // An index past the count of 2 returns null.
            Assert.Null(DJoint.GetConnectingJointList(a, b, 2));
            Assert.Contains(DJoint.GetConnectingJoint(a, b), ab);
            Assert.Same(slider, DJoint.GetConnectingJoint(c, b));
            Assert.Equal(2, a.NumJoints);
            // b carries all three joints, while a has only the two shared with b.
            Assert.Equal(3, b.NumJoints);
            Assert.NotSame(a.GetJoint(0), a.GetJoint(1));
            Assert.Contains(a.GetJoint(1), ab);
            // Excluding Ball still finds the hinge, so the result is true until the hinge is gone.
            Assert.True(DJoint.AreConnectedExcluding(a, b, DJointType.Ball));

            hinge.Dispose();
            Assert.False(DJoint.AreConnectedExcluding(a, b, DJointType.Ball));
            Assert.Equal(1, DJoint.GetConnectingJointListCount(a, b));
            Assert.Same(ball, DJoint.GetConnectingJoint(a, b));
            Assert.Same(ball, a.GetJoint(0));
            // Once the hinge is disposed, a has one joint left, so index 1 is empty.
            Assert.Null(a.GetJoint(1));

            ball.Dispose();
            slider.Dispose();
            a.Dispose();
            b.Dispose();
            c.Dispose();
            world.Dispose();
            DOde.Close();
        }
    }
}
