// Stand-in for the Unity engine: objects, game objects and their components, with only the members
// that the game's scripts call and that the example needs to build its scenes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Object {

    public string name;
    internal bool destroyed;
    internal float destroyAt = float.PositiveInfinity;

    // A destroyed object tests false, as in the engine.
    public static implicit operator bool(Object o)
    {
        return o is not null && !o.destroyed;
    }

    // The object leaves the scene t seconds of game time from now.
    public static void Destroy(Object obj, float t)
    {
        // Only game objects in Engine.scene are checked against this time, so a component passed
        // here is never removed, unlike Unity, which destroys that component alone.
        obj.destroyAt = Time.time + t;
    }
}

public class GameObject : Object {

    public string tag = "Untagged";
    public readonly Transform transform;
    readonly List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    internal IEnumerable<MonoBehaviour> scripts { get { return components.OfType<MonoBehaviour>(); } }

    public T AddComponent<T>() where T : Component
    {
        return (T)AddComponent(typeof(T));
    }

    Component AddComponent(Type type)
    {
        foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            if (!components.Any(need.type.IsInstanceOfType))
                AddComponent(need.type);
        Component added = (Component)Activator.CreateInstance(type);
        added.gameObject = this;
        // Like the engine's serializer, public GUIStyle fields start as empty styles.
        foreach (var field in type.GetFields())
            if (field.FieldType == typeof(GUIStyle))
                field.SetValue(added, new GUIStyle());
        components.Add(added);
        (added as MonoBehaviour)?.Call("Awake");
        return added;
    }

    public T GetComponent<T>() where T : Component
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
        // A tag that is not defined gives null here, unlike Unity, which throws.
        return Engine.scene.FirstOrDefault(o => o.tag == tag);
    }
}

public class Component : Object {

    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public string tag { get { return gameObject.tag; } }
    public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
    public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
}

public class Transform : Component {

    public Vector3 position;
    // Its own axes: forward is where it faces.
    public Vector3 right = new Vector3(1, 0, 0), up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1);

    public void LookAt(Transform target)
    {
        forward = Vector3.Normal(target.position - position);
        right = Vector3.Normal(Vector3.Cross(new Vector3(0, 1, 0), forward));
        up = Vector3.Cross(forward, right);
    }

    public void Translate(Vector3 move)
    {
        position = position + right * move.x + up * move.y + forward * move.z;
    }
}

public class AudioSource : Component {

    public float volume = 1;
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
        Engine.log.Add(gameObject.name + ": Play");
    }

    public void Stop()
    {
        isPlaying = false;
        Engine.log.Add(gameObject.name + ": Stop");
    }

    public void PlayOneShot(AudioClip clip)
    {
        Engine.log.Add(gameObject.name + ": PlayOneShot " + clip.name);
    }
}

public class Animation : Component {

    // the clip now playing
    public string playing;

    public void Play(string animation, PlayMode mode)
    {
        // The mode is ignored and any name is taken, where Unity plays only a clip the component
        // holds.
        playing = animation;
    }
}

public class Texture : Object {
}

public class Texture2D : Texture {
}

public class AudioClip : Object {
}

public class Collision {

    public Component other;
}

public class AsyncOperation {
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute {

    public readonly Type type;

    public RequireComponent(Type type)
    {
        this.type = type;
    }
}
}
