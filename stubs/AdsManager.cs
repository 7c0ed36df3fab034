// Stands in for the ad service. Menu and GameGUI reach it through the object tagged "AdsManager";
// each call is only reported as "ads NAME", and no ad is fetched or shown.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public virtual void LoadInstertitials() => Engine.Say("ads LoadInstertitials");

    public virtual void ShowInstertitials() => Engine.Say("ads ShowInstertitials");
}
