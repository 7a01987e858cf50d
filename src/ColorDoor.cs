/*
 * Cycles this renderer's material colour through half-bright red, green and yellow, 0.3 s each,
 * looping forever with linear easing.
 */
using UnityEngine;
using DG.Tweening;
public class ColorDoor : MonoBehaviour {
	private Material mat;
	void Start () {
		mat = this.GetComponent<Renderer>().material;
        Sequence mySquence = DOTween.Sequence();
        mySquence.Append(mat.DOColor(Color.red * 0.5f, 0.3f)).
        Append(mat.DOColor(Color.green * 0.5f, 0.3f)).
        Append(mat.DOColor(Color.yellow * 0.5f, 0.3f)).SetLoops(-1).SetEase(Ease.Linear);
            
	}
}
