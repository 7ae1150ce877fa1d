// Stand-in for Unity's UI module, which can't be had here: not Unity, only plain buttons and texts
// that hold their state. A host presses a button by invoking its onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call) => calls.Add(call);
            public void Invoke() => calls.ForEach(call => call());
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
