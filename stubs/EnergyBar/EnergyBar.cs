// Stand-in for Energy Bar, the bar package: a bar that shows a value.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public int valueCurrent;
}
