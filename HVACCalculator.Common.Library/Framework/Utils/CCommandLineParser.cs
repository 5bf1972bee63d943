/*
 * Turns command-line arguments into a StringDictionary of switch names and values, so key lookups
 * ignore case; a static instance parses the process's own arguments once.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Specialized;

namespace Framework.Utils
{
    public class CCommandLineParser
    {
        public CCommandLineParser(string[] Args)
        {
            PrepareParameters(Args);
        }

        static CCommandLineParser()
        {
            Default = new CCommandLineParser(Environment.GetCommandLineArgs());
        }

        public static CCommandLineParser Default { get; protected set; }

        public StringDictionary Parameters { get; protected set; }

        /// <summary>
        /// Returns null for a name that was never given.
        /// </summary>
        public string this[String Param]
        {
            get { return Parameters[Param]; }
        }

        public bool Exists(string Key)
        {
            return Parameters.ContainsKey(Key);
        }

        public void PrepareParameters(string[] Args)
        {
            Parameters = new StringDictionary();
            // Splits off a leading -, -- or / and at the next = or :, into at most three parts:
            // '--size=10' gives '', 'size', '10', '-debug' gives '', 'debug', and 'value' stays
            // whole.
            Regex Splitter = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Strips one optional quote from each end of a value.
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            string Parameter = null;
            string[] Parts;

            foreach (string Arg in Args)
            {
                Parts = Splitter.Split(Arg, 3);
                switch (Parts.Length)
                {
                    // A value for the pending switch
                    case 1:
                        // A bare value with no pending switch is dropped, and for a repeated
                        // switch the first value given wins.
                        if (Parameter == null) break;
                        if (!Parameters.ContainsKey(Parameter))
                        {
                            Parts[0] = Remover.Replace(Parts[0], "$1");
                            Parameters.Add(Parameter, Parts[0]);
                        }
                        Parameter = null;
                        break;
                    // A switch without a value
                    case 2:
                        // A switch left pending when the next one starts gets the value 'true'.
                        if (Parameter != null && !Parameters.ContainsKey(Parameter)) Parameters.Add(Parameter, "true");
                        Parameter = Parts[1];
                        break;
                    // A switch with its value
                    case 3:
                        if (Parameter != null && !Parameters.ContainsKey(Parameter)) Parameters.Add(Parameter, "true");
                        Parameter = Parts[1];
                        if (!Parameters.ContainsKey(Parameter))
                        {
                            Parts[2] = Remover.Replace(Parts[2], "$1");
                            Parameters.Add(Parameter, Parts[2]);
                        }
                        Parameter = null;
                        break;
                }
            }
            // The same rule covers a switch at the very end.
            if (Parameter != null && !Parameters.ContainsKey(Parameter)) Parameters.Add(Parameter, "true");
        }
    }
}
