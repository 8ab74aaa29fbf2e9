/*
 * Editor context-menu tool that moves meshRender to the sortLayer sorting layer with order sortId.
 * The logs show the layer and order before, between and after the change, so the effect can be
 * checked in the console.
 */
using UnityEngine;

public class SetRenderSortingLayer : MonoBehaviour
{

    public MeshRenderer meshRender;

    Canvas _can;

    public int sortId;
    public string sortLayer = "model";

    // Use this for initialization
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {

    }

    [ContextMenu("设置层级")]
    public void set()
    {
        Debug.Log(meshRender.sortingLayerName + " -> Order " + meshRender.sortingOrder);
        meshRender.sortingLayerName = sortLayer;
        Debug.Log(meshRender.sortingLayerName + " -> Order " + meshRender.sortingOrder);
        meshRender.sortingLayerName = sortLayer;
        meshRender.sortingOrder = sortId;
        Debug.Log(meshRender.sortingLayerName + " -> Order " + meshRender.sortingOrder);
    }
}
