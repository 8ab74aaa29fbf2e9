/*
 * A plain data record holding a game object with its drop point, name and level name.
 */
using UnityEngine;
    public class ClipDollData
    {
        public GameObject obj;
        public int dropPoint;
        public string name;
        public string levelname;
    }
