/*
 * While Main.isDirectlyCtrl is set, reads the joystick axes from CnInputManager each frame and
 * takes the stronger axis as a keypad-style code: 8 up, 2 down, 4 left, 6 right, 5 centre.
 * ShowCtrl lights the matching arrow image and turns the code into world xdir/zdir steps. SetType
 * chooses ctrlType (0, -1 or 1), which rotates that mapping, so screen-up can mean +z, +x or -x.
 * returnCtrl reverses the mapping back to a code. showSingle only changes the images, and clean
 * zeroes the direction and shows the centre image.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls;
public class DirCtrl : MonoBehaviour
{
    public Image imgUp;
    public Image imgDown;
    public Image imgLeft;
    public Image imgRight;
    public Image imgCenter;
    public int xdir;
    public int zdir;
    Vector3 touchPoint = Vector3.zero;
    public Camera UIcamera;

    bool isTouch;
    void Start()
    {
        imgUp.enabled = false;
        imgDown.enabled = false;
        imgLeft.enabled = false;
        imgRight.enabled = false;
    }
    void Update()
    {
        float h = CnInputManager.GetAxis("Horizontal");
        float v = CnInputManager.GetAxis("Vertical");
        if (Main.isDirectlyCtrl)
        {
            if (h != 0 || v != 0)
            {
                isTouch = true;
                Main.isDirectlyCtrl = isTouch;
                // The larger magnitude wins, and a tie goes to the vertical branch: h=0.5, v=-0.5
                // gives 2 (down).
                if (Mathf.Abs(h) > Mathf.Abs(v))
                {
                    if (h > 0)
                    {
                        ShowCtrl(6);
                    }
                    else
                    {
                        ShowCtrl(4);
                    }
                }
                else
                {
                    if (v > 0)
                    {
                        ShowCtrl(8);
                    }
                    else
                    {
                        ShowCtrl(2);
                    }
                }
            }
            else
            {
                // The centre is chosen only when both axes are exactly zero, and choosing it also
                // zeroes xdir and zdir.
                isTouch = false;
                ShowCtrl(5);
            }
        }
    }
    /// <summary>
    /// ShowCtrl and returnCtrl handle only 0, -1 and 1. With any other value, arrow codes leave
    /// xdir/zdir unchanged and returnCtrl gives 5.
    /// </summary>
    int ctrlType;
    public void SetType(int dir)
    {
        ctrlType = dir;
    }
    public void clean()
    {
        zdir = 0;
        xdir = 0;
        isTouch = false;
        ShowCtrl(5);
    }

    /// <summary>
    /// Turns all five images off first so only one stays lit. Mapping for ctrlType 0: up +z, down
    /// -z, left -x, right +x. For -1: up +x, down -x, left +z, right -z. For 1: up -x, down +x,
    /// left -z, right +z.
    /// </summary>
    void ShowCtrl(int dir)
    {
        imgUp.enabled = false;
        imgDown.enabled = false;

        imgLeft.enabled = false;
        imgRight.enabled = false;
        imgCenter.enabled = false;

        if (dir == 8)
        {
            imgUp.enabled = true;
            if (ctrlType == 0)
            {
                zdir = 1;
                xdir = 0;
            }
            if (ctrlType == -1)
            {
                xdir = 1;
                zdir = 0;
            }
            if (ctrlType == 1)
            {
                xdir = -1;
                zdir = 0;
            }
        }
        if (dir == 2)
        {
            imgDown.enabled = true;
            if (ctrlType == 0)
            {
                zdir = -1;
                xdir = 0;
            }
            if (ctrlType == -1)
            {
                xdir = -1;
                zdir = 0;
            }
            if (ctrlType == 1)
            {
                xdir = 1;
                zdir = 0;
            }
        }
        if (dir == 4)
        {
            imgLeft.enabled = true;
            if (ctrlType == 0)
            {
                zdir = 0;
                xdir = -1;
            }
            if (ctrlType == -1)
            {
                xdir = 0;
                zdir = 1;
            }
            if (ctrlType == 1)
            {
                xdir = 0;
                zdir = -1;
            }
        }
        if (dir == 6)
        {
            imgRight.enabled = true;
            if (ctrlType == 0)
            {
                zdir = 0;
                xdir = 1;
            }
            if (ctrlType == -1)
            {
                xdir = 0;
                zdir = -1;
            }
            if (ctrlType == 1)
            {
                xdir = 0;
                zdir = 1;
            }
        }
        if (dir == 5)
        {
            imgCenter.enabled = true;
            xdir = 0;
            zdir = 0;
        }
    }

    /// <summary>
    /// Lights one image without touching xdir or zdir. Any code other than 2, 4, 5, 6 or 8 leaves
    /// all images off.
    /// </summary>
    public void showSingle(int dir)
    {
        imgUp.enabled = false;
        imgDown.enabled = false;

        imgLeft.enabled = false;
        imgRight.enabled = false;
        imgCenter.enabled = false;
        switch (dir)
        {
            case 4:
                imgLeft.enabled = true;
                break;
            case 6:
                imgRight.enabled = true;
                break;
            case 8:
                imgUp.enabled = true;
                break;
            case 2:
                imgDown.enabled = true;
                break;
            case 5:
                imgCenter.enabled = true;
                break;
        }

    }

    /// <summary>
    /// Reverses ShowCtrl's table for the current ctrlType; any unmatched pair, including 0,0, gives
    /// 5. Example: ctrlType 1 with zdir -1 and xdir 0 returns 4, the same code that ShowCtrl(4)
    /// turned into that pair.
    /// </summary>
    public int returnCtrl()
    {
              int tmpDir = 5;

        switch (ctrlType)
        {
            case 0:
                if (zdir == 1 && xdir == 0)
                {
                    tmpDir = 8;
                }
                else if (zdir == -1 && xdir == 0)
                {
                    tmpDir = 2;
                } else if(zdir==0&&xdir==-1){
                    tmpDir=4;

                }else if(zdir==0&&xdir==1){
                    tmpDir=6;
                }
                break;
            case -1:
                if (zdir == 0 && xdir==1)
                {
                    tmpDir = 8;
                }
                else if (zdir == 0 && xdir==-1)
                {
                    tmpDir = 2;
                }else if(zdir==1&&xdir==0){
                    tmpDir=4;

                }else if(zdir==-1&&xdir==0){
                    tmpDir=6;
                }
                break;
            case 1:
                if (zdir == 0 && xdir == -1)
                {
                    tmpDir = 8;
                }
                else if (zdir == 0 && xdir == 1)
                {
                    tmpDir = 2;
                }
                else if (zdir == -1 && xdir == 0)
                {
                    tmpDir = 4;

                }
                else if (zdir == 1 && xdir == 0)
                {
                    tmpDir = 6;
                }
                break;
        }
        return tmpDir;
    }
}
