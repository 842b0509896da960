/*
 * Each frame sets the car body's main texture to textures[count], using the count that
 * Carselection keeps in a static field. This covers counts 0 through 5; any other count leaves the
 * last texture in place.
 */
using UnityEngine;
public class CarTextureScript : MonoBehaviour {

	public GameObject carBody;

	public Texture[] textures;

	void Start () {

	}
	void Update () {

		if (Carselection.count == 0) {
			carBody.renderer.material.mainTexture=textures[0];
		}
		else if(Carselection.count==1){
			carBody.renderer.material.mainTexture=textures[1];
		}
		else if(Carselection.count==2){
			carBody.renderer.material.mainTexture=textures[2];
		}
		else if(Carselection.count==3){
			carBody.renderer.material.mainTexture=textures[3];
		}
		else if(Carselection.count==4){
			carBody.renderer.material.mainTexture=textures[4];
		}
		else if(Carselection.count==5){
			carBody.renderer.material.mainTexture=textures[5];
		}
	}
}
