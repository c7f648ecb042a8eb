// Replacement for NGUI, the third-party UI package: only the members the game's scripts call.
// Its buttons call the scripts by GameObject.SendMessage with the button's GameObject.
using System.Collections.Generic;
using UnityEngine;

public class UISprite : MonoBehaviour { public string spriteName; }

public class UIPanel : MonoBehaviour { }

public class UIRoot : MonoBehaviour { }

public class UISlider : MonoBehaviour {
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float current;

    // A new value runs onChange.
    public float value {
        get => current;
        set {
            // Unlike NGUI, this stub does not clamp the value to 0..1.
            if (value == current) return;
            current = value;
            foreach (var d in onChange.ToArray()) d.callback();
        }
    }
}

public class EventDelegate {
    public delegate void Callback();
    internal readonly Callback callback;
    EventDelegate(Callback call) { callback = call; }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) {
        var d = new EventDelegate(callback);
        list.Add(d);
        return d;
    }
}

// Moves its object's localPosition from where it was to the target over the duration, frame by frame.
public class TweenPosition : MonoBehaviour {
    Vector3 from, to;
    float duration, factor;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
        var tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.duration = duration;
        tween.factor = 0;
        return tween;
    }

    void Update() {
        factor = duration > 0 ? System.Math.Min(1, factor + Time.deltaTime / duration) : 1;
        transform.localPosition = new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor));
    }
}
