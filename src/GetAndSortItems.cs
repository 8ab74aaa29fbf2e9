/*
 * Editor helper that collects every TestStaticValue in the scene into testLists and gives each one
 * a unique index. It renames each object's GameObject to the PlayerPrefs key that index produces.
 * initGetItems renumbers everything from zero in find order. addItems keeps existing indices,
 * drops destroyed and duplicate entries, and gives newcomers the lowest free index. sortItems
 * orders the list by index.
 */
using UnityEngine;
using System.Collections.Generic;


public class GetAndSortItems : MonoBehaviour
{

    public List<TestStaticValue> testLists = new List<TestStaticValue>();


    [ContextMenu("getItems_初次获取")]
    public void initGetItems()
    {
        testLists.Clear();

        TestStaticValue[] temps = FindObjectsOfType<TestStaticValue>();


        for (int i = 0; i < temps.Length; i++)
        {

            temps[i].gameObject.name = TestStaticValue.isActiveKey + i;
            temps[i].inndex = i;
            testLists.Add(temps[i]);
        }

    }


    [ContextMenu("addItems_添加")]
    public void addItems()
    {
        List<int> _indexes = new List<int>();

        //去除null
        //判断重复
        List<TestStaticValue> _removes = new List<TestStaticValue>();

        //去除null
        for (int i = 0; i < testLists.Count; i++)
        {
            // Unity's overloaded == makes destroyed objects compare equal to null, so this also
            // catches objects deleted from the scene.
            if (testLists[i] == null)
            {
                _removes.Add(testLists[i]);
            }
        }
        foreach (TestStaticValue _remove in _removes)
        {
            testLists.Remove(_remove);
        }



        //判断重复
        List<TestStaticValue> _removes2 = new List<TestStaticValue>();

        for (int i = 0; i < testLists.Count; i++)
        {
            // The first entry with a given index keeps it. Later ones are dropped here and, if
            // still in the scene, re-added below with a fresh index.
            if (_indexes.Contains(testLists[i].inndex))
            {
                _removes2.Add(testLists[i]);
            }
            else
            {
                _indexes.Add(testLists[i].inndex);
            }
        }
        foreach (TestStaticValue _remove in _removes2)
        {
            testLists.Remove(_remove);
        }



        TestStaticValue[] temps = FindObjectsOfType<TestStaticValue>();


        for (int i = 0; i < temps.Length; i++)
        {
            if (!testLists.Contains(temps[i]))
            {
                testLists.Add(temps[i]);
                int _newInt = 0;


                // Picks the lowest unused index: with 0, 1 and 3 taken, the new item gets 2.
                for (; _indexes.Contains(_newInt); _newInt++)
                {

                }

                _indexes.Add(_newInt);

                temps[i].inndex = _newInt;

                temps[i].gameObject.name = TestStaticValue.isActiveKey + _newInt;
            }
        }



    }


    public void sortItems()
    {
        testLists.Sort((a, b) => a.inndex.CompareTo(b.inndex));

    }

}
