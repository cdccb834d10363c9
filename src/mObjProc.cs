using UnityEngine;

// A ghost hurdle: shown by Ghost_Init, hidden when hunted.
public class mObjProc : MonoBehaviour {
	public int nGhostLook;
	
	public void Ghost_Init(int look){
		nGhostLook = look;
		renderer.enabled = true;
		collider.enabled = true;
	}
	
	public void GhostHit(){
		renderer.enabled = false;
		collider.enabled = false;
	}
}
