// Stand-in for the Stanford NER library's .NET build, which NuGet does not serve here. In place of
// a trained CRF model it loads a gzip-compressed list of known words, one "word<TAB>ANSWER" line
// each, and tags every token with its word's answer, or "O" for a word it does not know. Only the
// members that Program.cs calls are written.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using edu.stanford.nlp.ling;

namespace edu.stanford.nlp.ie
{
}

namespace edu.stanford.nlp.io
{
}

namespace edu.stanford.nlp.sequences
{
}

namespace edu.stanford.nlp.util
{
}

namespace edu.stanford.nlp.trees
{
}

namespace java.util
{
    public class List
    {
        private readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

        public void add(object item)
        {
            items.Add(item);
        }

        public object[] toArray()
        {
            return items.ToArray();
        }
    }
}

namespace edu.stanford.nlp.ling
{
    public class CoreAnnotations
    {
        public class AnswerAnnotation
        {
            public Type getClass()
            {
                return GetType();
            }
        }
    }

    public class CoreLabel
    {
        private readonly string text;
        private readonly string answer;

        public CoreLabel(string text, string answer)
        {
            this.text = text;
            this.answer = answer;
        }

        public string word()
        {
            return text;
        }

        public object get(Type key)
        {
            return key == typeof(CoreAnnotations.AnswerAnnotation) ? answer : null;
        }
    }
}

namespace edu.stanford.nlp.ie.crf
{
    public class CRFClassifier
    {
        private readonly Dictionary<string, string> answers = new Dictionary<string, string>();

        public static CRFClassifier getClassifierNoExceptions(string path)
        {
            CRFClassifier classifier = new CRFClassifier();

            using (StreamReader reader = new StreamReader(new GZipStream(File.OpenRead(path), CompressionMode.Decompress))) {
                string line;
                while ((line = reader.ReadLine()) != null) {
                    string[] fields = line.Split('\t');
                    if (fields.Length == 2)
                        classifier.answers[fields[0]] = fields[1];
                }
            }

            return classifier;
        }

        /// <summary>
        /// Tokens are runs of letters and digits, and each other character that is not a space; a
        /// sentence ends after ".", "!" or "?".
        /// </summary>
        public java.util.List classify(string text)
        {
            java.util.List sentences = new java.util.List();
            java.util.List sentence = new java.util.List();
            int i = 0;

            while (i < text.Length) {
                if (char.IsWhiteSpace(text[i])) {
                    i++;
                    continue;
                }

                int start = i;
                if (char.IsLetterOrDigit(text[i])) {
                    while (i < text.Length && char.IsLetterOrDigit(text[i]))
                        i++;
                } else {
                    i++;
                }

                string token = text.Substring(start, i - start);
                string answer;
                sentence.add(new CoreLabel(token, answers.TryGetValue(token, out answer) ? answer : "O"));

                if (token == "." || token == "!" || token == "?") {
                    sentences.add(sentence);
                    sentence = new java.util.List();
                }
            }

            if (sentence.toArray().Length > 0)
                sentences.add(sentence);

            return sentences;
        }

        public string classifyToString(string text)
        {
            IEnumerable<string> tagged = from java.util.List sentence in classify(text).toArray()
                                         from CoreLabel word in sentence.toArray()
                                         select word.word() + "/" + word.get(typeof(CoreAnnotations.AnswerAnnotation));
            return string.Join(" ", tagged);
        }
    }
}
