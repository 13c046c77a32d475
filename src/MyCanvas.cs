/*
 * Lets any code show or hide a direct child of the canvas by exact name through a static call,
 * using the canvas stored when this component's Start runs.
 */
using UnityEngine;


public class MyCanvas : MonoBehaviour
{
    //指定するキャンバスコンポーネント
	static Canvas _canvas;

	void Start()
	{
		//現在のキャンバスコンポーネントを取得する
		_canvas = GetComponent<Canvas>();
	}

	/// <summary>
	/// アクティブフラグを切り替える
	/// </summary>
	/// <param name="name"></param>
	/// <param name="b"></param>
	public static void SetActive(string name, bool b)
	{
		foreach (Transform child in _canvas.transform)
		{
			if (child.name == name)
			{
				child.gameObject.SetActive(b);
				return;
			}
		}
		Debug.LogWarning("Not found objname:" + name);
	}
}
