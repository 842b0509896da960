/*
 * Declares a MonoBehaviour with only an empty public constructor and no behaviour.
 */
using UnityEngine;

public class NcDisableDelayActive : MonoBehaviour
{
	public NcDisableDelayActive(){}
}
