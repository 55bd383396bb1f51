/*
 * Control that triggers storing a scene. Its connection name is expected as two space-separated
 * words, and the second word is appended to a fixed command prefix to form the connection used on
 * the generic channel.
 */
using System;
using System.Linq;

namespace BelviVel
{
    [Serializable()]
    public class EldalorDocStoreScene : EldalorDocControl
    {
        public const string s_ExecStoreSceneSymCon_Prefix = "@default-knx-0 SwitchControl exec_store_scene";

        public EldalorDocStoreScene()
            : this(string.Empty)
        {
        }

        public EldalorDocStoreScene(String name)
            : this(name, null)
        {
        }

        public EldalorDocStoreScene(String name, EldalorDocBase parent)
            : base(name, parent)
        {
            Name = name;
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }

        /// <summary>
        /// Returns an empty string when there is no connection name or it does not split into
        /// exactly two words.
        /// </summary>
        public override string ConnectionNameForGenericConnectionChannel
        {
            get 
            {
                string symCon = string.Empty;
                string storeScneCon = ConnectionName;
                if (!string.IsNullOrEmpty(storeScneCon))
                {
                    string symConVal = _GetSymConForStoreSceneActivation(storeScneCon);
                    if (symConVal != null)
                    {
                        symCon = symConVal;
                    }
                }
                return symCon;
            }
        }

        /// <summary>
        /// For example, "scene 5" gives the prefix, a space and 5; anything that is not two words
        /// gives null.
        /// </summary>
        public static string _GetSymConForStoreSceneActivation(string storeSceneCon)
        {
            string symCon = null;
            string storeScneConNumber = _GetStoreSceneConNumber(storeSceneCon);
            if (storeScneConNumber != null)
            {
                symCon = s_ExecStoreSceneSymCon_Prefix + " " + storeScneConNumber;
            }
            return symCon;
        }

        /// <summary>
        /// gets the store scene connection number from the LF DB Symbolic Connection
        /// </summary>
        private static string _GetStoreSceneConNumber(string storeSceneCon)
        {
            string conNr = null;

            // Splits on single spaces, so "scene  5" with two spaces yields three parts and no
            // number.
            string[] arr = storeSceneCon.Split(' ');
            if(arr.Length == 2)
            {
                conNr = arr[1];
            }
            return conNr;
        }
    }
}
