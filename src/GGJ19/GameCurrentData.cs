/*
 * A lazily created process-wide singleton reached through Instance(), holding lists of current HP
 * values for the role and the homes so they can be applied when switching homes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GGJ19
{
    public class GameCurrentData
    {
        private static readonly object Lock = new object();

        private static GameCurrentData _instance = null;

        //The class constructor
        protected GameCurrentData()
        {
        }

        //Static access to the unique instance of the class
        public static GameCurrentData Instance()
        {
            //Multithread safety
            if (_instance == null)
            {
                // The second null check inside the lock stops two threads that both saw null from
                // each creating an instance.
                lock (Lock)
                {
                    if (_instance == null)
                    {
                        _instance = new GameCurrentData();
                    }
                }
            }
            return _instance;
        }

        //记录不同基地的当前血量，切换基地时应用
        internal List<float> listRoleCurrentHp=new List<float>();
        internal List<float> listHomeCurrentHp= new List<float>();

    }
}
