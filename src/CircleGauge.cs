/*
 * Sets this object's Image fill to one minus the given proportion, so 0.25 fills 0.75.
 */
using UnityEngine;
using UnityEngine.UI;
public class CircleGauge : MonoBehaviour
{
    public void CircleUpdate(float Proportion)
    {
        this.gameObject.GetComponent<Image>().fillAmount = 1 - Proportion; // 減ってくようにする
    }
}
