/*
 * At Start, applies sortingLayer to a ParticleRenderer's renderer if there is one, otherwise to a
 * ParticleSystem's.
 */
using UnityEngine;

public class EffectSortOrder : MonoBehaviour {

    public string sortingLayer;

    //エフェクトはできたものに対して、レイヤー指定ができず他のゲームオブジェクトよりも下に表示させてしまうため、無理やりレイヤー指定できる装置をプログラムとして作成.
	// Use this for initialization
	void Start () {
        if( GetComponent<ParticleRenderer>() != null)
        {
            GetComponent<ParticleRenderer>().renderer.sortingLayerName = sortingLayer;
        }else if( GetComponent<ParticleSystem>() != null)
        {
            GetComponent<ParticleSystem>().renderer.sortingLayerName = sortingLayer;
        }
	}
}
