// Stand-in for the Zallalin billing SDK's ZallalinComponent: the store answers unpaid, so
// nothing in this stand-in ever calls BuySucceeded; only a test's own call reaches it.
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
    public virtual void BuySucceeded()
    {
    }
}
