// Stand-in for Windows speech recognition (UnityEngine.Windows.Speech): typed text takes the microphone's place.
// Text that matches a keyword of a started recognizer is recognised as that keyword; any other text is not.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Windows.Speech
{
    public struct PhraseRecognizedEventArgs
    {
        public string text;
    }

    public class KeywordRecognizer
    {
        static List<KeywordRecognizer> started = new List<KeywordRecognizer>();
        string[] keywords;

        public event Action<PhraseRecognizedEventArgs> OnPhraseRecognized;

        public KeywordRecognizer(string[] keywords) { this.keywords = keywords; }

        public void Start() => started.Add(this);

        public void Dispose() => started.Remove(this);

        // What the player says.
        public static void Hear(string text)
        {
            foreach (var recognizer in started.ToArray())
            {
                var keyword = recognizer.keywords.FirstOrDefault(k => string.Equals(k, text.Trim(), StringComparison.OrdinalIgnoreCase));
                if (keyword != null) recognizer.OnPhraseRecognized?.Invoke(new PhraseRecognizedEventArgs { text = keyword });
            }
        }
    }
}
