/*
 * Makes a doll selectable with an outline; pair holds the doll's material plus the outline shader
 * name, width key and colour key. Start switches the renderer's own material to the outline shader
 * and listens for "unSelected". setSelect sets the outline width to 0.02 or 0, clears
 * Main.isDirectlyCtrl while the doll is selected and posts "cacullateMoveXZ" on selection.
 */
using UnityEngine;
using System;

[Serializable]
public class pair
{
    public Material normalMaterial;
    public string outLineShader="Shader Forge/ShaderForgeOutLine";
    public string linekey = "_OutlineWidth";
    public string colorKey = "_OutlineColor";
    public Color selectedColor=Color.yellow;
}
[RequireComponent(typeof(MeshCollider))]
public class DollItem : MonoBehaviour { 
	public bool isSelected;
    public pair nowPair=new pair();
    public string dollKey="Doll1";
	void Start () {
        NotificationCenter.DefaultCenter.AddObserver(this, "unSelected");
        nowPair.normalMaterial = GetComponent<Renderer>().material;
        nowPair.normalMaterial.shader = Shader.Find(nowPair.outLineShader);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// A tap on the doll selects it, and the claw goes to it.
	void OnMouseDown () {
		setSelect(true);
	}

	public void setSelect(bool isSelect=true)
	{
        
        isSelected = isSelect;
        Main.isDirectlyCtrl = !isSelected;
        if (isSelected)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "cacullateMoveXZ");
        }
        nowPair.normalMaterial.SetFloat(nowPair.linekey, isSelect ? 0.02f : 0);
        Color32 _color=nowPair.selectedColor;
        nowPair.normalMaterial.SetColor(nowPair.colorKey, _color);
        
       
	}
    public void unSelected()
    {
        setSelect(false);
    }
    [ContextMenu("更改Shader：Shader Forge_ShaderForgeOutLine")]
    public void changeShader()
    {
        // sharedMaterial is the material asset itself, so this editor-menu swap affects every
        // renderer that uses it.
        nowPair.normalMaterial = GetComponent<Renderer>().sharedMaterial;
        nowPair.normalMaterial.shader = Shader.Find(nowPair.outLineShader);
    }
    [ContextMenu("fillDollKEY")]
    public void setKey()
    {
        string name = gameObject.name;
        // A name like Doll3 loses "Doll", parses 3 and gives Doll4; a name with no number after
        // its first four characters makes int.Parse throw.
        int index = int.Parse(name.Remove(0, 4)) + 1;//删除前四个字符

        dollKey = "Doll" + index.ToString();
    }
}
