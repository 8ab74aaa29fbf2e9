// Stand-in for VascoGames.Rateme: asks nothing, prints one line and lets the level go on.
using UnityEngine;

namespace VascoGames.Rateme
{
    public class RatemeLevelHandler
    {
        static RatemeLevelHandler instance;

        public static RatemeLevelHandler GetInstance() { return instance ?? (instance = new RatemeLevelHandler()); }

        public void CompleteLevel(string level, System.Action done)
        {
            Debug.Log("[rateme] level " + level + " complete — no rating asked");
            if (done != null) done();
        }
    }
}
