using System;
using System.Collections.Generic;
using System.Linq;
using Skill.Ode;
using Skill.Ode.Geometries;
using Skill.Ode.Joints;
using Xunit;

namespace Skill.Ode.Tests.Library
{
    [Collection("Ode")]
    public class CollisionTests
    {
        [Fact]
        public void BoxOnPlaneGivesFourCornerContactsInTheContactArray()
        {
            DOde.Initialize();
            var plane = new DPlane(null, 0, 1, 0, 0);
            var box = new DBox(null, 2, 2, 2);
            box.Position = new DVector3(0, 0.5f, 0);
            var contacts = new DContactInfoArray(4);
            // The box's four lower corners are 0.5 below y=0; moving the box (geom 1) up along
            // the normal by the depth separates it.
            Assert.Equal(4, DGeometry.Collide(box, plane, 4, contacts));
            float sumX = 0, sumZ = 0;
            for (int i = 0; i < 4; i++)
            {
                DContactGeom g = contacts[i].Geom;
                Assert.Equal(0.5f, g.Depth, 5);
                Assert.Equal(new[] { 0f, 1f, 0f }, new[] { g.Normal.X, g.Normal.Y, g.Normal.Z });
                Assert.Equal(-0.5f, g.Position.Y, 5);
                Assert.Equal(1f, Math.Abs(g.Position.X), 5);
                Assert.Equal(1f, Math.Abs(g.Position.Z), 5);
                sumX += g.Position.X;
                sumZ += g.Position.Z;
                Assert.Same(box, g.Geom1);
                Assert.Same(plane, g.Geom2);
            }
            Assert.Equal(0f, sumX, 5);
            Assert.Equal(0f, sumZ, 5);
            contacts.Dispose();
            // A new array starts cleared, even in memory that held these contacts.
            contacts = new DContactInfoArray(4);
            for (int i = 0; i < 4; i++)
                Assert.Equal(0f, contacts[i].Geom.Depth);
            contacts.Dispose();
            box.Dispose();
            plane.Dispose();
            DOde.Close();
        }

        [Fact]
        public void ContactJointsFromTheNearCallbackRestASphereOnThePlane()
        {
            DOde.Initialize();
            var world = new DWorld();
            world.Gravity = new DVector3(0, -10, 0);
            var group = new DJointGroup();
            var space = new DHashSpace();
            var plane = new DPlane(space, 0, 1, 0, 0);
            var sphere = new DSphere(space, 0.5f);
            var body = new DBody(world);
            var mass = new DMass();
            mass.SetSphereTotal(1, 0.5f);
            body.Mass = mass;
            body.Position = new DVector3(0, 2, 0);
            sphere.Body = body;
            var contacts = new DContactInfoArray(1);
            object seenData = null;
            // As Chain1: one contact per pair, a contact joint for one step, then the group is
            // emptied. Nothing in the callback may throw, as it runs under a native frame.
            space.NearCallback = (data, o1, o2) =>
            {
                seenData = data;
                if ((o1 == sphere && o2 == plane) || (o1 == plane && o2 == sphere))
                {
                    contacts[0].Surface.Mode = DSurfaceParametersMode.Approx0;
                    contacts[0].Surface.Mu = 0.1f;
                    if (DGeometry.Collide(o1, o2, 1, contacts) > 0)
                        new DContact(world, group, contacts[0]).Attach(o1.Body, o2.Body);
                }
            };
            var tag = new object();
            for (int i = 0; i < 300; i++)
            {
                space.Collide(tag);
                world.Step(0.01f);
                group.Empty();
            }
            Assert.Same(tag, seenData);
            // It fell 1.5 in about 0.55 s and then rests with its centre a radius above the plane.
            Assert.Equal(0.5f, body.Position.Y, 2);
            Assert.Equal(0f, body.LinearVelocity.Y, 2);
            contacts.Dispose();
            body.Dispose();
            mass.Dispose();
            space.Dispose();
            group.Dispose();
            world.Dispose();
            DOde.Close();
        }

        [Fact]
        public void BounceOneSendsTheSphereBackUpAtItsImpactSpeed()
        {
            DOde.Initialize();
            var world = new DWorld();
            world.Gravity = new DVector3(0, -10, 0);
            var group = new DJointGroup();
            var plane = new DPlane(null, 0, 1, 0, 0);
            var sphere = new DSphere(null, 0.5f);
            var body = new DBody(world);
            var mass = new DMass();
            mass.SetSphereTotal(1, 0.5f);
            body.Mass = mass;
            body.Position = new DVector3(0, 1.5f, 0);
            sphere.Body = body;
            var contacts = new DContactInfoArray(1);
            float impact = 0;
            for (int i = 0; i < 100 && impact == 0; i++)
            {
                float before = body.LinearVelocity.Y;
                if (DGeometry.Collide(sphere, plane, 1, contacts) > 0)
                {
                    DSurfaceParameters s = contacts[0].Surface;
                    s.Mode = DSurfaceParametersMode.Bounce;
                    s.Mu = 0;
                    s.Bounce = 1;
                    s.BounceVelocity = 0;
                    new DContact(world, group, contacts[0]).Attach(body, null);
                    impact = before;
                }
                world.Step(0.01f);
                group.Empty();
            }
            // A fall of 1 gives an impact speed near sqrt(2 * 10 * 1); bounce 1 reverses it.
            Assert.InRange(impact, -4.8f, -4.4f);
            Assert.Equal(-impact, body.LinearVelocity.Y, 1);
            contacts.Dispose();
            body.Dispose();
            mass.Dispose();
            sphere.Dispose();
            plane.Dispose();
            group.Dispose();
            world.Dispose();
            DOde.Close();
        }

        [Fact]
        public void SphereOnAConvexCubeTouchesItsTopFace()
        {
            DOde.Initialize();
            // The cube |x|,|y|,|z| <= 1: point i has x, y, z = +1 where bit 0, 1, 2 of i is set;
            // each face lists its points counter-clockwise seen from outside.
            float[] planes = { 1, 0, 0, 1, -1, 0, 0, 1, 0, 1, 0, 1, 0, -1, 0, 1, 0, 0, 1, 1, 0, 0, -1, 1 };
            var points = new float[24];
            for (int i = 0; i < 8; i++)
                for (int k = 0; k < 3; k++)
                    points[3 * i + k] = (i >> k & 1) == 1 ? 1 : -1;
            uint[] polygons = { 4, 1, 3, 7, 5, 4, 0, 4, 6, 2, 4, 2, 6, 7, 3, 4, 0, 1, 5, 4, 4, 4, 5, 7, 6, 4, 0, 2, 3, 1 };
            var cube = new DConvex(null, planes, 6, points, 8, polygons);
            // The geom keeps its own copies: clearing the caller's arrays changes nothing.
            Array.Clear(planes);
            Array.Clear(points);
            Array.Clear(polygons);
            var sphere = new DSphere(null, 1);
            sphere.Position = new DVector3(0.25f, 1.5f, -0.25f);
            var contacts = new DContactInfoArray(1);
            Assert.Equal(1, DGeometry.Collide(sphere, cube, 1, contacts));
            DContactGeom g = contacts[0].Geom;
            Assert.Equal(0.5f, g.Depth, 4);
            Assert.Equal(new[] { 0f, 1f, 0f }, new[] { g.Normal.X, g.Normal.Y, g.Normal.Z });
            contacts.Dispose();
            sphere.Dispose();
            cube.Dispose();
            DOde.Close();
        }

        [Fact]
        public void SpaceListsItsGeomsAndDisownsThemWhenCleanedOrDisposed()
        {
            DOde.Initialize();
            var space = new DSimpleSpace();
            var sphere = new DSphere(space, 1);
            Assert.Equal(1, space.NumGeoms);
            Assert.Same(sphere, space[0]);
            Assert.Same(space, sphere.Container);
            // Clean takes the sphere out of the space, in ODE too, and leaves it alive.
            space.Clean();
            Assert.Equal(0, space.NumGeoms);
            Assert.Null(sphere.Container);
            var box = new DBox(space, 1, 1, 1);
            // ODE destroys the box with the space (cleanup mode 1), so its wrapper must not.
            Assert.Equal(1, space.CleanupMode);
            space.Dispose();
            Assert.False(box.IsRegistered);
            Assert.True(sphere.IsRegistered);
            box.Dispose();
            sphere.Dispose();
            DOde.Close();
        }
        [Fact]
        public void PoseSettersMoveTheAabbAndPointDepths()
        {
            DOde.Initialize();
            // A 2 x 4 x 6 box at (1, 2, 3) turned a quarter about Z spans 4 along X and 2 along Y,
            // as does one at the origin given its quaternion.
            var box = new DBox(null, 2, 4, 6);
            box.Position = new DVector3(1, 2, 3);
            box.Rotation = DMatrix3.FromAxisAndAngle(0, 0, 1, MathF.PI / 2);
            var turned = new DBox(null, 2, 4, 6);
            turned.Quaternion = box.Quaternion;
            Assert.Equal(new[] { -1f, 1, 0, 3, 3, 6 }, Bounds(box.Aabb));
            Assert.Equal(new[] { -2f, -1, -3, 2, 1, 3 }, Bounds(turned.Aabb));
            // 0.5 above the centre is 0.5 from the turned X faces.
            Assert.Equal(0.5f, box.PointDepth(1, 2.5f, 3), 5);
            box.Dispose();
            turned.Dispose();
            DOde.Close();
        }

        static float[] Bounds(DAabb b)
        {
            return new[] { b.Min.X, b.Min.Y, b.Min.Z, b.Max.X, b.Max.Y, b.Max.Z }.Select(v => MathF.Round(v, 4)).ToArray();
        }

        [Fact]
        public void TransformedCylinderAndRayCollideWhereTheyArePlaced()
        {
            DOde.Initialize();
            // A cylinder (radius 0.5, length 2 along Z) held at x = 2 by a transform turned a
            // quarter about X and raised 0.75: its lower end is 0.25 below y = 0.
            var plane = new DPlane(null, 0, 1, 0, 0);
            var cylinder = new DCylinder(null, 0.5f, 2);
            cylinder.Position = new DVector3(2, 0, 0);
            var transform = new DTransform(null);
            transform.Geometry = cylinder;
            transform.Position = new DVector3(0, 0.75f, 0);
            transform.Rotation = DMatrix3.FromAxisAndAngle(1, 0, 0, MathF.PI / 2);
            var contacts = new DContactInfoArray(4);
            int n = DGeometry.Collide(transform, plane, 4, contacts);
            Assert.InRange(n, 1, 4);
            for (int i = 0; i < n; i++)
            {
                DContactGeom g = contacts[i].Geom;
                Assert.Equal(0.25f, g.Depth, 4);
                Assert.InRange(g.Position.X, 1.49f, 2.51f);
                Assert.Same(cylinder, g.Geom1);
            }
            // A ray from z = -3 along +Z meets a unit sphere at z = 2 at z = 1, 4 from its start.
            var sphere = new DSphere(null, 1);
            sphere.Position = new DVector3(0, 0, 2);
            var ray = new DRay(null, 10);
            ray.Set(0, 0, -3, 0, 0, 1);
            Assert.Equal(1, DGeometry.Collide(ray, sphere, 4, contacts));
            DContactGeom hit = contacts[0].Geom;
            Assert.Equal(new[] { 0f, 0f, 1f }, new[] { hit.Position.X, hit.Position.Y, hit.Position.Z });
            Assert.Equal(4f, hit.Depth, 5);
            ray.Length = 3.5f;
            Assert.Equal(0, DGeometry.Collide(ray, sphere, 4, contacts));
            // Setting one half of the ray keeps its current other half.
            Assert.Equal(1f, ray.Direction.Z);
            ray.Set(0, 0, -3, 0, 1, 0);
            ray.Start = new DVector3(2, 2, 2);
            Assert.Equal(new[] { 2f, 2f, 2f, 0f, 1f, 0f }, new[] { ray.Start.X, ray.Start.Y, ray.Start.Z, ray.Direction.X, ray.Direction.Y, ray.Direction.Z });
            ray.Set(5, 5, 5, 0, 1, 0);
            ray.Direction = new DVector3(1, 0, 0);
            Assert.Equal(new[] { 5f, 5f, 5f, 1f, 0f, 0f }, new[] { ray.Start.X, ray.Start.Y, ray.Start.Z, ray.Direction.X, ray.Direction.Y, ray.Direction.Z });
            foreach (IDisposable o in new IDisposable[] { contacts, transform, cylinder, plane, sphere, ray })
                o.Dispose();
            DOde.Close();
        }

        [Fact]
        public void NearCallbackSeesOverlappingEnabledPairsOfNestedSpaces()
        {
            DOde.Initialize();
            var space = new DSimpleSpace();
            var child = new DHashSpace(space) { Name = "h" };
            // As Buggy's car space: disposing the child leaves its geoms alive.
            child.CleanupMode = 0;
            var quad = new DQuadTreeSpace(space, new DVector3(10, 0, 0), new DVector3(4, 4, 4), 3) { Name = "q" };
            var a = new DSphere(space, 1) { Name = "a" };
            var b = new DSphere(space, 1) { Name = "b" };
            b.Position = new DVector3(1.5f, 0, 0);
            var c = new DSphere(quad, 1) { Name = "c" };
            c.Position = new DVector3(10, 0, 0);
            var d = new DSphere(child, 1) { Name = "d" };
            d.Position = new DVector3(0, 0, 5);
            var pairs = new List<string>();
            space.NearCallback = (data, o1, o2) => pairs.Add(string.Concat(new[] { o1.Name, o2.Name }.OrderBy(x => x)));
            Func<string> collide = () => { pairs.Clear(); space.Collide(null); pairs.Sort(); return string.Join(" ", pairs); };
            // A quadtree space has infinite bounds, so it meets every other geom of its parent.
            Assert.Equal("ab aq bq hq", collide());
            // A child space is handed over as one geom spanning its own geoms.
            d.Position = new DVector3(0, 1.5f, 0);
            Assert.Equal("ab ah aq bh bq hq", collide());
            // Neither one's category meets the other's collide bits.
            a.CategoryBits = a.CollideBits = 1;
            b.CategoryBits = b.CollideBits = 2;
            Assert.Equal(2u, b.CollideBits);
            Assert.Equal("ah aq bh bq hq", collide());
            a.Disable();
            Assert.False(a.IsEnabled);
            Assert.Equal("bh bq hq", collide());
            space.Remove(b);
            Assert.Equal(0, space.Query(b));
            // ODE destroys the child spaces, a and c with the parent; b and d remain.
            space.Dispose();
            foreach (DSpace s in new DSpace[] { d, b, quad, child, a, c })
                s.Dispose();
            DOde.Close();
        }

        [Fact]
        public void TriMeshCollidesAndItsCallbacksCanDropTriangles()
        {
            DOde.Initialize();
            // Two triangles at y = 0 facing up: 0 far off, 1 the half z < x of a 4 x 4 square.
            var vertices = new DVertexBuffer(6);
            vertices.SetData(new float[] { -2, 0, -2, 2, 0, -2, 2, 0, 2, 10, 0, 10, 10, 0, 12, 12, 0, 12 });
            var indices = new DIndexBuffer(2);
            indices.SetData(new uint[] { 3, 4, 5, 0, 2, 1 });
            var data = new DTriMeshData(vertices, indices);
            var mesh = new DTriMesh(null, data);
            Assert.Equal(2, mesh.TriangleCount);
            var sphere = new DSphere(null, 0.5f);
            sphere.Position = new DVector3(1, 0.25f, -1);
            var ray = new DRay(null, 5);
            ray.Set(1, 1, -1, 0, -1, 0);
            var contacts = new DContactInfoArray(4);
            Assert.Equal(1, DGeometry.Collide(sphere, mesh, 4, contacts));
            DContactGeom g = contacts[0].Geom;
            Assert.Equal(0.25f, g.Depth, 4);
            Assert.Equal(new[] { 0f, 1f, 0f }, new[] { g.Normal.X, g.Normal.Y, g.Normal.Z });
            Assert.Equal(1, DGeometry.Collide(ray, mesh, 4, contacts));
            Assert.Equal(1f, contacts[0].Geom.Depth, 4);
            var seen = new List<string>();
            mesh.Callback = (m, o, i) => { seen.Add($"tri {i} {m == mesh && o == sphere}"); return 1 - i; };
            mesh.ArrayCallback = (m, o, t) => seen.Add($"array {string.Join(",", t.Order())} {m == mesh && o == sphere}");
            mesh.RayCallback = (m, r, i, u, v) => { seen.Add($"ray {i} {m == mesh && r == ray}"); return 0; };
            // The sphere query hands over every triangle of a tree node whose box it meets (here
            // both); dropping triangle 1, the one under the sphere, drops the contact.
            Assert.Equal(0, DGeometry.Collide(sphere, mesh, 4, contacts));
            Assert.Equal(0, DGeometry.Collide(ray, mesh, 4, contacts));
            seen.Sort();
            Assert.Equal(new[] { "array 0,1 True", "ray 1 True", "tri 0 True", "tri 1 True" }, seen);
            mesh.Callback = null;
            Assert.Equal(1, DGeometry.Collide(sphere, mesh, 4, contacts));
            foreach (IDisposable o in new IDisposable[] { contacts, mesh, sphere, ray, data, vertices, indices })
                o.Dispose();
            DOde.Close();
        }

        [Fact]
        public void SphereOverASlopedHeightfieldFromArrayOrCallbackTouchesTheSlope()
        {
            DOde.Initialize();
            // Width 4 over 5 samples along X, depth 2 over 3 along Z, centred on the origin; the
            // height 0.5 * (x index) is the slope y = 0.5 * X + 1.
            var heights = new float[15];
            for (int i = 0; i < 15; i++)
                heights[i] = 0.5f * (i % 5);
            var fromArray = new DHeightfieldData(heights, 4, 2, 5, 3, 1, 0, 1, false);
            var fromCallback = new DHeightfieldData((user, x, z) => (float)user * x, 0.5f, 4, 2, 5, 3, 1, 0, 1, false);
            Assert.Equal(0.5f, fromArray[1, 2]);
            Assert.Equal(0.5f, fromCallback[1, 2]);
            var sphere = new DSphere(null, 1);
            sphere.Position = new DVector3(0, 1.5f, 0);
            var contacts = new DContactInfoArray(4);
            foreach (var data in new[] { fromArray, fromCallback })
            {
                var field = new DHeightfield(null, data, false);
                Assert.InRange(DGeometry.Collide(sphere, field, 4, contacts), 1, 4);
                // The centre is 0.5 / sqrt(1.25) off the slope, of normal (-0.5, 1, 0) / sqrt(1.25).
                DContactGeom g = contacts[0].Geom;
                Assert.Equal(1 - 0.5f / MathF.Sqrt(1.25f), g.Depth, 4);
                Assert.Equal(-0.5f / MathF.Sqrt(1.25f), g.Normal.X, 4);
                Assert.Equal(1 / MathF.Sqrt(1.25f), g.Normal.Y, 4);
                field.Dispose();
            }
            foreach (IDisposable o in new IDisposable[] { contacts, sphere, fromArray, fromCallback })
                o.Dispose();
            DOde.Close();
        }
    }
}
