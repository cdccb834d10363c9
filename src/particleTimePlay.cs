using UnityEngine;

// A hit effect; bAniStart starts its particle animation.
public class particleTimePlay : MonoBehaviour {
	public bool bAniStart;
}
