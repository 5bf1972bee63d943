using System;
using System.Text.RegularExpressions;
using System.Collections.Specialized;

namespace Framework.Utils
{
        public class CCommandLineParser
        {
        #region Construct
        static CCommandLineParser()
        {
            Default = new CCommandLineParser(Environment.GetCommandLineArgs());
        }
        #endregion
        #region Properties
        public static CCommandLineParser Default
        {
            get;
            protected set;
        }
        #endregion
        #region Construct
        public CCommandLineParser(string[] Args)
        {
            PrepareParameters(Args);
        }
        #endregion

        #region Methods
        public void PrepareParameters(string[] Args)
        {
            Parameters = new StringDictionary();
            Regex Spliter = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            string Param = null;
            string[] Parts;
            foreach (string Txt in Args)
            {
                Parts = Spliter.Split(Txt, 3);
                switch (Parts.Length)
                {
                    case 1:
                        if (Param != null)
                        {
                            if (!Parameters.ContainsKey(Param))
                            {
                                Parts[0] = Remover.Replace(Parts[0], "$1");
                                Parameters.Add(Param, Parts[0]);
                            }

                            Param = null;
                        }

                        break;
                    case 2:
                        if (Param != null && !Parameters.ContainsKey(Param))
                        {
                            Parameters.Add(Param, "true");
                        }

                        Param = Parts[1];
                        break;
                    case 3:
                        if (Param != null && !Parameters.ContainsKey(Param))
                        {
                            Parameters.Add(Param, "true");
                        }

                        Param = Parts[1];
                        if (!Parameters.ContainsKey(Param))
                        {
                            Parts[2] = Remover.Replace(Parts[2], "$1");
                            Parameters.Add(Param, Parts[2]);
                        }

                        Param = null;
                        break;
                }
            }
            if (Param != null && !Parameters.ContainsKey(Param))
            {
                Parameters.Add(Param, "true");
            }
        }
        #endregion
        #region Properties
        public StringDictionary Parameters { get; protected set; }
        #endregion
        public string this[string Param]
        {
            get
            {
                return Parameters[Param];
            }
        }
        public bool Exists(string Key)
        {
            return Parameters.ContainsKey(Key);
        }
    }
}
