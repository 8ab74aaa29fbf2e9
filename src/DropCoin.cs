/*
 * Starts the coin hidden at zero scale. CoinIn shows it, plays the "insertCoin" UI tween and the
 * coin sound, and sets start. Half a second later, a DOTween delayed call clears start again.
 */
using UnityEngine;
using DG.Tweening;
using eeGames.Widget;
public class DropCoin : MonoBehaviour
{
    private float x;
    private float y;
    private Vector3 savePoint;
    private float g = -5f;
    private float ySpeed = 2f;
    private float xSpeed = 0.6f;
    public bool start = true;
    // Use this for initialization
    void Start()
    {
        // Overrides the inspector default of true.
        start = false;
        transform.localScale = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        if (!start)
        {
            return;
        }
    }
    public void CoinIn()
    {
        start = true;
        UITween.ShowTween("insertCoin");
        gameObject.transform.localScale = Vector3.one;
        MasterAudio.PlaySound("CoinSound");
        // Only the flag is cleared here; the coin keeps its full scale.
        DOVirtual.DelayedCall(0.5f, () =>
        {
            start = false;
             
        });
    }
    void Move(float tx, float ty)
    {
        gameObject.transform.localPosition = new Vector3(x, y, gameObject.transform.localPosition.z);
    }
}
