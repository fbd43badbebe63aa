// Stand-in for Unity's 3D physics (UnityEngine): colliders as world bounds, Rigidbody integration, CharacterController moves, ray queries, locked joints that hold their connected body, and the trigger/collision messages raised each fixed step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

    /// <summary>Base of all colliders; its shape is the world axis-aligned box given by bounds.</summary>
    public class Collider : Component
    {
        bool enabledValue = true;
        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
        public bool isTrigger;
        public Rigidbody attachedRigidbody
        {
            get { for (var t = transform; t != null; t = t.parent) { var rb = t.gameObject.GetComponent<Rigidbody>(); if (rb != null) return rb; } return null; }
        }
        /// <summary>The collider's shape in its transform's local space (a unit box here).</summary>
        internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.one); }
        public virtual Bounds bounds { get { return ToWorld(transform, LocalBox()); } }
        /// <summary>
        /// ClosestPoint works on the world axis-aligned bounds, so on a rotated BoxCollider it can
        /// give a point off the box, unlike Unity, which uses the oriented shape.
        /// </summary>
        public virtual Vector3 ClosestPoint(Vector3 position) { return bounds.ClosestPoint(position); }

        internal static Bounds ToWorld(Transform t, Bounds local)
        {
            Vector3 c = local.center, e = local.extents;
            var b = new Bounds(t.TransformPoint(c), Vector3.zero);
            for (int i = 0; i < 8; i++) b.Encapsulate(t.TransformPoint(c + new Vector3((i & 1) != 0 ? e.x : -e.x, (i & 2) != 0 ? e.y : -e.y, (i & 4) != 0 ? e.z : -e.z)));
            return b;
        }
        internal Vector3 BodyVelocity { get { var rb = attachedRigidbody; if (rb != null) return rb.velocity; var cc = this as CharacterController; return cc != null ? cc.velocity : Vector3.zero; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Bounds LocalBox() { return new Bounds(center, size); }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        /// <summary>0 = X, 1 = Y, 2 = Z axis.</summary>
        public int direction = 1;
        internal override Bounds LocalBox()
        {
            var size = new Vector3(2 * radius, 2 * radius, 2 * radius);
            // The capsule is kept as a box as long as the capsule along its axis and as wide as
            // its diameter. Contacts, raycasts and ClosestPoint here all see that box, unlike
            // Unity, which uses the rounded capsule.
            size[Mathf.Clamp(direction, 0, 2)] = Mathf.Max(height, 2 * radius);
            return new Bounds(center, size);
        }
    }

    /// <summary>An upright capsule (kept as a box) that Move slides along solid colliders.</summary>
    public class CharacterController : Collider
    {
        public float height = 2f, radius = 0.5f;
        public Vector3 center;
        public bool detectCollisions = true;
        Vector3 velocityValue;
        public Vector3 velocity { get { return velocityValue; } }
        public bool isGrounded { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        public override Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                var size = new Vector3(2 * radius * Mathf.Abs(s.x), Mathf.Max(height, 2 * radius) * Mathf.Abs(s.y), 2 * radius * Mathf.Abs(s.z));
                return new Bounds(transform.position + Vector3.Scale(s, center), size);
            }
        }

        public CollisionFlags Move(Vector3 motion)
        {
            var flags = CollisionFlags.None;
            var applied = Vector3.zero;
            if (enabled && gameObject.activeInHierarchy)
            {
                var solids = Physics.Solids().Where(c => c != this && !c.transform.IsChildOf(transform) && !Physics.Ignored(this, c)).Select(c => c.bounds).ToList();
                var b = bounds;
                const float eps = 1e-4f;
                // Motion is applied one axis at a time, Y first, then X, then Z, and each is
                // clipped at the nearest solid box face it would cross. A diagonal move into a
                // wall therefore still slides along the free axes. There is no slope limit, step
                // offset or skin width, unlike Unity's controller, which climbs steps and refuses
                // steep slopes.
                foreach (int k in new[] { 1, 0, 2 })
                {
                    float m = motion[k];
                    if (m == 0) continue;
                    bool blocked = false;
                    foreach (var o in solids)
                    {
                        bool across = true;
                        for (int j = 0; j < 3; j++) if (j != k && !(b.min[j] < o.max[j] - eps && b.max[j] > o.min[j] + eps)) across = false;
                        if (!across) continue;
                        if (m > 0 && b.max[k] <= o.min[k] + eps && b.max[k] + m > o.min[k]) { m = Mathf.Max(0, o.min[k] - b.max[k]); blocked = true; }
                        else if (m < 0 && b.min[k] >= o.max[k] - eps && b.min[k] + m < o.max[k]) { m = Mathf.Min(0, o.max[k] - b.min[k]); blocked = true; }
                    }
                    if (blocked) flags |= k != 1 ? CollisionFlags.Sides : motion[k] < 0 ? CollisionFlags.Below : CollisionFlags.Above;
                    applied[k] = m;
                    var c = b.center; c[k] += m; b.center = c;
                }
                transform.position += applied;
            }
            collisionFlags = flags;
            isGrounded = (flags & CollisionFlags.Below) != 0;
            velocityValue = Time.deltaTime > 0 ? applied / Time.deltaTime : Vector3.zero;
            return flags;
        }
    }

    /// <summary>A body moved by velocity, gravity, drag and forces each fixed step unless kinematic.</summary>
    public class Rigidbody : Component, IFixedTick
    {
        Vector3 velocityValue, angularVelocityValue, accel, deltaV, angularAccel, deltaW;
        bool sleeping;
        /// <summary>The collider this step's sweep stopped at; the pair counts as touching this step even if the other body moved on.</summary>
        internal Collider swept;
        public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
        public bool useGravity = true, isKinematic, detectCollisions = true;
        public RigidbodyConstraints constraints;
        public Vector3 centerOfMass;

        public Vector3 velocity { get { return velocityValue; } set { velocityValue = value; sleeping = false; } }
        public Vector3 angularVelocity { get { return angularVelocityValue; } set { angularVelocityValue = value; sleeping = false; } }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            float m = mass > 0 ? mass : 1f;
            switch (mode)
            {
                case ForceMode.Force: accel += force / m; break;
                case ForceMode.Acceleration: accel += force; break;
                case ForceMode.Impulse: deltaV += force / m; break;
                default: deltaV += force; break;
            }
            sleeping = false;
        }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f, ForceMode.Force); }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            var pos = worldCenterOfMass;
            float dist = Vector3.Distance(pos, explosionPosition);
            if (explosionRadius > 0 && dist > explosionRadius) return;
            var dir = (pos - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            if (dir == Vector3.zero) dir = Vector3.up;
            float falloff = explosionRadius > 0 ? 1f - dist / explosionRadius : 1f;
            AddForce(dir * explosionForce * falloff, mode);
        }

        internal bool Dynamic { get { return !isKinematic && !sleeping; } }
        internal Vector3 Freeze(Vector3 v, int shift) { for (int k = 0; k < 3; k++) if (((int)constraints & (2 << (k + shift))) != 0) v[k] = 0; return v; }
        /// <summary>Moves the body out of a contact along the normal and removes the velocity into it.</summary>
        internal void PushOut(Vector3 offset, Vector3 normal)
        {
            transform.position += Freeze(offset, 0);
            float into = Vector3.Dot(velocityValue, normal);
            if (into < 0) velocityValue -= normal * into;
        }

        void IFixedTick.FixedTick(float dt)
        {
            swept = null;
            if (isKinematic || sleeping) { accel = deltaV = angularAccel = deltaW = Vector3.zero; return; }
            velocityValue += deltaV + (accel + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
            angularVelocityValue += deltaW + angularAccel * dt;
            accel = deltaV = angularAccel = deltaW = Vector3.zero;
            velocityValue *= 1f / (1f + Mathf.Max(0, drag) * dt);
            angularVelocityValue *= 1f / (1f + Mathf.Max(0, angularDrag) * dt);
            if (angularVelocityValue.magnitude > maxAngularVelocity) angularVelocityValue = angularVelocityValue.normalized * maxAngularVelocity;
            velocityValue = Freeze(velocityValue, 0);
            angularVelocityValue = Freeze(angularVelocityValue, 3);
            var delta = velocityValue * dt;
            if (delta != Vector3.zero) transform.position += Sweep(delta);
            if (angularVelocityValue != Vector3.zero)
                transform.rotation = Quaternion.AngleAxis(angularVelocityValue.magnitude * dt * Mathf.Rad2Deg, angularVelocityValue) * transform.rotation;
        }

        /// <summary>Stops a fast body just inside the first solid collider on its path, so it cannot tunnel through thin ones.</summary>
        Vector3 Sweep(Vector3 delta)
        {
            if (!detectCollisions) return delta;
            var solids = Physics.Solids().ToList();
            var own = solids.Where(c => c.attachedRigidbody == this).ToList();
            if (own.Count == 0) return delta;
            var box = own[0].bounds;
            foreach (var c in own) box.Encapsulate(c.bounds);
            float len = delta.magnitude, best = len;
            var ray = new Ray(box.center, delta);
            foreach (var c in solids)
            {
                if (own.Contains(c) || own.Any(o => Physics.Ignored(o, c))) continue;
                var e = c.bounds;
                e.extents += box.extents;
                if (e.IntersectRay(ray, out float d) && d > 1e-4f && d < best) { best = d; swept = c; }
            }
            return best < len ? delta * (Mathf.Min(len, best + 1e-3f) / len) : delta;
        }
    }

    /// <summary>A locked joint: each fixed step it holds its connected body at the offset it had at the first step (no springs, limits or breaking).</summary>
    public class Joint : Component, IFixedTick
    {
        Vector3? held;
        void IFixedTick.FixedTick(float dt)
        {
            if (connectedBody == null) return;
            if (held == null) held = transform.InverseTransformPoint(connectedBody.position);
            connectedBody.position = transform.TransformPoint(held.Value); connectedBody.velocity = Vector3.zero;
        }
        public Rigidbody connectedBody;
    }
    /// <summary>
    /// ConfigurableJoint adds nothing here, so it locks its connected body like the base Joint,
    /// unlike Unity, where a new ConfigurableJoint leaves all motions free.
    /// </summary>
    public class ConfigurableJoint : Joint { }

    public struct ContactPoint
    {
        /// <summary>
        /// Normal, separation and both colliders are stored but not exposed, unlike Unity's
        /// ContactPoint, which has public normal, separation, thisCollider and otherCollider.
        /// </summary>
        internal Vector3 m_Point, m_Normal;
        internal Collider m_This, m_Other;
        internal float m_Separation;
        public Vector3 point { get { return m_Point; } }
    }

    /// <summary>What a script's OnCollisionEnter/Stay/Exit receives, seen from its own collider.</summary>
    public class Collision
    {
        /// <summary>
        /// Only collider, gameObject, transform and contacts are public. Relative velocity, impulse
        /// and rigidbody are kept but not exposed as Unity's Collision exposes them, and contacts
        /// hold at most one point where Unity can report several.
        /// </summary>
        internal Collider m_Collider;
        internal Rigidbody m_Rigidbody;
        internal Vector3 m_RelativeVelocity, m_Impulse;
        internal ContactPoint[] m_Contacts = new ContactPoint[0];
        public Collider collider { get { return m_Collider; } }
        public GameObject gameObject { get { return m_Rigidbody != null ? m_Rigidbody.gameObject : m_Collider?.gameObject; } }
        public Transform transform { get { return m_Rigidbody != null ? m_Rigidbody.transform : m_Collider?.transform; } }
        public ContactPoint[] contacts { get { return (ContactPoint[])m_Contacts.Clone(); } }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get { return m_Collider; } }
        public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
        public Transform transform { get { var rb = rigidbody; return rb != null ? rb.transform : m_Collider != null ? m_Collider.transform : null; } }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2, DefaultRaycastLayers = ~IgnoreRaycastLayer, AllLayers = ~0;
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        public static bool queriesHitTriggers = true;
        static readonly HashSet<long> ignoredPairs = new HashSet<long>();
        static readonly bool[,] ignoredLayers = new bool[32, 32];
        static readonly Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();
        sealed class Contact { public Collider a, b; public bool trigger; }

        // ---- queries ----
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var hits = Cast(ray, 0f, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = hits.Count > 0 ? hits[0] : default(RaycastHit);
            return hits.Count > 0;
        }
        /// <summary>
        /// The sphere is tested against each collider's world bounds, so it can report colliders
        /// whose real shape lies outside the radius near the box corners, unlike Unity, which tests
        /// the shapes themselves.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        { return Candidates(layerMask, queryTriggerInteraction).Where(c => c.bounds.SqrDistance(position) <= radius * radius).ToArray(); }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { ignoredLayers[layer1 & 31, layer2 & 31] = ignoredLayers[layer2 & 31, layer1 & 31] = ignore; }

        static IEnumerable<Collider> Candidates(int layerMask, QueryTriggerInteraction q)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            foreach (var go in GameObject.all.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy || ((1 << (go.layer & 31)) & layerMask) == 0) continue;
                foreach (var c in go.components.ToArray())
                    if (c is Collider col && !col.destroyed && col.enabled && (triggers || !col.isTrigger)) yield return col;
            }
        }
        /// <summary>Hits of a ray (radius 0) or sphere along it against the colliders' bounds, nearest first; colliders the cast starts inside are not hit.</summary>
        static List<RaycastHit> Cast(Ray ray, float radius, float maxDistance, int layerMask, QueryTriggerInteraction q)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in Candidates(layerMask, q))
            {
                var b = c.bounds;
                if (radius > 0) b.Expand(radius * 2);
                if (!HitBox(c, b, ray, maxDistance, out var hit)) continue;
                if (radius > 0) hit.point = c.bounds.ClosestPoint(ray.GetPoint(hit.distance));
                hits.Add(hit);
            }
            hits.Sort((x, y) => x.distance.CompareTo(y.distance));
            return hits;
        }
        internal static bool HitBox(Collider c, Bounds b, Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            if (!b.IntersectRay(ray, out float d) || d < 0 || d > maxDistance) return false;
            var p = ray.GetPoint(d);
            hit.m_Collider = c; hit.distance = d; hit.point = p; hit.normal = FaceNormal(b, p);
            return true;
        }
        static Vector3 FaceNormal(Bounds b, Vector3 p)
        {
            Vector3 local = p - b.center, e = b.extents;
            int k = 0; float best = -1;
            for (int i = 0; i < 3; i++) { float r = e[i] > 1e-6f ? Mathf.Abs(local[i]) / e[i] : float.MaxValue; if (r > best) { best = r; k = i; } }
            var n = Vector3.zero; n[k] = local[k] >= 0 ? 1 : -1;
            return n;
        }

        // ---- simulation ----
        static long Key(Collider a, Collider b) { int x = a.GetInstanceID(), y = b.GetInstanceID(); if (x > y) { int t = x; x = y; y = t; } return ((long)x << 32) | (uint)y; }
        internal static bool Ignored(Collider a, Collider b) { return ignoredLayers[a.gameObject.layer & 31, b.gameObject.layer & 31] || ignoredPairs.Contains(Key(a, b)); }
        /// <summary>Enabled colliders on active objects whose bodies detect collisions.</summary>
        internal static List<Collider> Colliders()
        {
            var list = new List<Collider>();
            foreach (var go in GameObject.all.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (var c in go.components)
                    if (c is Collider col && !col.destroyed && col.enabled)
                    {
                        var rb = col.attachedRigidbody;
                        if ((rb == null || rb.detectCollisions) && !(col is CharacterController cc && !cc.detectCollisions)) list.Add(col);
                    }
            }
            return list;
        }
        internal static IEnumerable<Collider> Solids() { return Colliders().Where(c => !c.isTrigger); }
        static bool Alive(Collider c) { return c != null && c.gameObject != null && c.gameObject.activeInHierarchy; }

        /// <summary>One fixed step: finds overlapping pairs, pushes dynamic bodies out of solid contacts and raises the Enter/Stay/Exit messages.</summary>
        internal static void Step()
        {
            var cols = Colliders();
            var boxes = cols.Select(c => c.bounds).ToArray();
            var bodies = cols.Select(c => c.attachedRigidbody).ToArray();
            var now = new Dictionary<long, Contact>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject || (bodies[i] != null && bodies[i] == bodies[j])) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Any pair with at least one rigidbody counts, kinematic ones included. So
                    // kinematic–static and kinematic–kinematic solid pairs raise OnCollision
                    // messages here, which Unity does not send for those pairs.
                    if (bodies[i] == null && bodies[j] == null && !(trigger && (a is CharacterController || b is CharacterController))) continue;
                    bool sweptInto = !trigger && ((bodies[i] != null && bodies[i].swept == b) || (bodies[j] != null && bodies[j].swept == a));
                    if (Ignored(a, b) || !(sweptInto || Touching(boxes[i], boxes[j], trigger))) continue;
                    now[Key(a, b)] = new Contact { a = a, b = b, trigger = trigger };
                }

            var messages = new List<Action>();
            foreach (var pair in contacts)
            {
                if (now.TryGetValue(pair.Key, out var n) && n.trigger == pair.Value.trigger) continue;
                var c = pair.Value;
                if (c.trigger) { messages.Add(() => Raise(c.a, "OnTriggerExit", c.b)); messages.Add(() => Raise(c.b, "OnTriggerExit", c.a)); }
                else { var ca = MakeCollision(c.a, c.b, false); var cb = MakeCollision(c.b, c.a, false); messages.Add(() => Raise(c.a, "OnCollisionExit", ca)); messages.Add(() => Raise(c.b, "OnCollisionExit", cb)); }
            }
            foreach (var pair in now)
            {
                var c = pair.Value;
                bool stay = contacts.TryGetValue(pair.Key, out var old) && old.trigger == c.trigger;
                if (c.trigger)
                {
                    string m = stay ? "OnTriggerStay" : "OnTriggerEnter";
                    messages.Add(() => Raise(c.a, m, c.b)); messages.Add(() => Raise(c.b, m, c.a));
                }
                else
                {
                    string m = stay ? "OnCollisionStay" : "OnCollisionEnter";
                    var ca = MakeCollision(c.a, c.b, true); var cb = MakeCollision(c.b, c.a, true);
                    Resolve(c.a, c.b);
                    messages.Add(() => Raise(c.a, m, ca)); messages.Add(() => Raise(c.b, m, cb));
                }
            }
            contacts.Clear();
            foreach (var pair in now) contacts[pair.Key] = pair.Value;
            foreach (var send in messages) send();
        }

        /// <summary>Overlap test; solid pairs keep touching within a small contact offset, so a body resting against another stays in contact.</summary>
        static bool Touching(Bounds a, Bounds b, bool trigger) { if (!trigger) a.Expand(2e-3f); return a.Intersects(b); }

        static Collision MakeCollision(Collider self, Collider other, bool withContact)
        {
            var col = new Collision { m_Collider = other, m_Rigidbody = other.attachedRigidbody, m_RelativeVelocity = other.BodyVelocity - self.BodyVelocity };
            if (withContact)
            {
                Bounds a = self.bounds, b = other.bounds;
                Overlap(a, b, out int k, out float depth);
                var normal = Vector3.zero; normal[k] = a.center[k] >= b.center[k] ? 1 : -1;
                col.m_Contacts = new[] { new ContactPoint { m_Point = other.ClosestPoint(a.center), m_Normal = normal, m_This = self, m_Other = other, m_Separation = -depth } };
                var rb = self.attachedRigidbody;
                if (rb != null) col.m_Impulse = normal * Mathf.Max(0, -Vector3.Dot(col.m_RelativeVelocity, normal)) * rb.mass;
            }
            return col;
        }
        static void Overlap(Bounds a, Bounds b, out int axis, out float depth)
        {
            axis = 0; depth = float.MaxValue;
            for (int k = 0; k < 3; k++)
            {
                float o = Mathf.Min(a.max[k], b.max[k]) - Mathf.Max(a.min[k], b.min[k]);
                if (o < depth) { depth = o; axis = k; }
            }
        }
        /// <summary>Pushes the dynamic side(s) out along the axis of least overlap and removes their velocity into each other.</summary>
        static void Resolve(Collider a, Collider b)
        {
            Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            bool da = ra != null && ra.Dynamic, db = rb != null && rb.Dynamic;
            if (!da && !db) return;
            Bounds ba = a.bounds, bb = b.bounds;
            Overlap(ba, bb, out int k, out float depth);
            var n = Vector3.zero; n[k] = ba.center[k] >= bb.center[k] ? 1 : -1;
            if (depth <= 0) depth = 0;
            // Overlap is split evenly when both sides are dynamic, whatever their masses, and
            // velocity into the contact is just removed with no bounce or friction. Unity's
            // solver, by contrast, weighs masses and applies the materials' bounciness and
            // friction.
            float share = da && db ? 0.5f : 1f;
            if (da) ra.PushOut(n * depth * share, n);
            if (db) rb.PushOut(-n * depth * share, -n);
        }
        /// <summary>Calls a message on the MonoBehaviours of the collider's object and of its rigidbody's object (disabled ones included, as Unity does).</summary>
        static void Raise(Collider self, string message, object arg)
        {
            if (!Alive(self)) return;
            var targets = self.gameObject.GetComponents<MonoBehaviour>().ToList();
            var rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject && rb.gameObject.activeInHierarchy) targets.AddRange(rb.gameObject.GetComponents<MonoBehaviour>());
            foreach (var mb in targets) if (!mb.destroyed && mb.gameObject.activeInHierarchy) Lifecycle.Call(mb, message, arg, true);
        }

        /// <summary>Clears contacts and settings back to Unity's defaults (stand-in only; called when the engine is reset).</summary>
        internal static void ResetState()
        {
            contacts.Clear(); ignoredPairs.Clear(); Array.Clear(ignoredLayers, 0, ignoredLayers.Length);
            gravity = new Vector3(0f, -9.81f, 0f); queriesHitTriggers = true;
        }
    }

    public static partial class EngineLoop
    {
        static partial void PhysicsStep() { Physics.Step(); }
    }
}
