/*
 * Drives one character part's SVGRenderer. SendPart records which part the object is and sets its
 * draw order, position and scale. change, changeonly or Spritechange then swap in the graphic for
 * a chosen variant, looked up under Resources as "SVG/" plus the part name plus the variant. The
 * second accessory slot reuses the first accessory's assets. change loads synchronously, while
 * Spritechange loads through a coroutine, so its graphic arrives frames later. Part must be set,
 * by SendPart or in the inspector, before any load; changeLayerName picks the sorting layer within
 * which SendPart's order applies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SVGImporter;
using DG.Tweening;

public class MYSETchange : MonoBehaviour
{
    /// <summary>
    /// Part name that picks SendPart's layout branch and serves as the asset path prefix; it is
    /// matched exactly and case-sensitively.
    /// </summary>
    public string Part;
    /// <summary>
    /// Variant last passed to Spritechange; only the asynchronous load reads it, since change uses
    /// its own argument instead.
    /// </summary>
    public string Type;
	public void change(string type)
	{

		// The renderer is fetched on every call; without an SVGRenderer on this object the
		// assignment below throws.
		SVGRenderer renderer = this.gameObject.GetComponent<SVGRenderer>();

		// Example: Part "Accessorie2" with type "3" loads "SVG/Accessorie3", the same asset Part
		// "Accessorie" uses for "3".
		if (Part == "Accessorie2")
		{
			renderer.vectorGraphics = Resources.Load<SVGAsset>("SVG/Accessorie" + type);
		}
		else
		{
			// Example: Part "Face" with type "2" loads "SVG/Face2". Resources.Load returns null
			// when nothing matches, and that null is assigned as is. A null Part concatenates as
			// empty, giving "SVG/2".
			renderer.vectorGraphics = Resources.Load<SVGAsset>("SVG/" + Part + type);
		}

	}

	// LoadScript.Loadonly sends this name for the instant load.
	public void changeonly(string type)
	{
		// Behaves exactly as change, so the instant load and the effect load give the same graphic
		// for the same saved value.
		change(type);
	}

	//新しく付け足した関数
	public void changeLayerName(string LayerName)
	{
		//gameObjectにあるSVGRendererを取得する
		SVGRenderer renderer = this.gameObject.GetComponent<SVGRenderer>();
		// Unity compares sortingOrder only within one sorting layer, so moving a part to another
		// layer takes it out of the order SendPart set.
		renderer.sortingLayerName = LayerName;
	}


	/// <summary>
	/// パーツの初期位置とOrderInLayerの設定
	/// </summary>
	/// <param name="Parted"></param>
	public void SendPart(string Parted)
    {
        // Part is stored before the layout, so later loads use this name even when it matches no
        // branch below. An unknown name leaves order, position and scale unchanged.
        Part =Parted;

        //アタッチされているゲームオブジェクトからSVGRendererを持ってくる
        SVGRenderer renderer = GetComponent<SVGRenderer>();
       
            //--アクセサリーのパーツ位置（前髪より上）--
            if (Part == "Accessorie")
        {
            // Draw order, with higher values in front within one sorting layer: Wall 1, Backhair
            // 2, BackAccessorie 3, arms 4, shoulders 5, items 6, knees 7, feet and Center 8, Body
            // 9, Face 10, eyes, mouth and nose 11, Bangs 12, Bangsline 13, Accessorie2 14,
            // Accessorie 15. This code does not order parts that share a value against each other.
            renderer.sortingOrder = 15;
            // The Vector2 converts to a Vector3 with z set to 0. Every part except Wall gets the
            // uniform scale 147.0359.
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, 740.856f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f,147.0359f );
        }
        else if (Part == "Accessorie2")
        {
            renderer.sortingOrder = 14;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, 740.856f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
         //--バックヘア（１番前後髪の後）--
        else if (Part == "Backhair")
        {
            renderer.sortingOrder = 2;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, 851.1324f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);

        }
     
        else if (Part == "Bangs")
        {
            renderer.sortingOrder = 12;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, 51.25777f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Bangsline")
        {
            renderer.sortingOrder = 13;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, 60);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "BackAccessorie")
        {
            renderer.sortingOrder = 3;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, 36.55418f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Body")
        {
            renderer.sortingOrder = 9;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, -435.4306f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
            }
        else if (Part == "Face")
        {
            renderer.sortingOrder = 10;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, 68.90145f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Leftfoot")
        {
            renderer.sortingOrder = 8;
            // Left-side parts sit at positive x and right-side parts at negative x, for example
            // Leftitem at 495 and Rightitem at -495. On each side, the knee and foot share one
            // position, as do the arm and shoulder; they differ only in draw order.
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(92, -317.8019f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Leftknee")
        {
            renderer.sortingOrder = 7;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(92, -317.8019f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Leftshoulder")
        {
            renderer.sortingOrder = 5;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(52, 29.20283f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Leftitem")
        {
            renderer.sortingOrder = 6;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(495, -178f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);

        }
        else if (Part == "Lefteye")
        {
            renderer.sortingOrder = 11;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(275f, 277.1055f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Leftarm")
        {
            renderer.sortingOrder = 4;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(52, 29.20283f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Mouse")
        {
            renderer.sortingOrder = 11;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, 149.9191f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Nose")
        {
            renderer.sortingOrder = 11;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0,227.1131f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Rightfoot")
        {
            renderer.sortingOrder = 8;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(-91f, -317.8019f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Rightknee")
        {
            renderer.sortingOrder = 7;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(-91f, -317.8019f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Righteye")
        {
            renderer.sortingOrder = 11;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(-275, 277.1041f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Rightarm")
        {
            renderer.sortingOrder = 4;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(-54, 29.20283f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Rightshoulder")
        {
            renderer.sortingOrder = 5;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(-54, 29.20283f);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Rightitem")
        {
            renderer.sortingOrder = 6;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(-495, -178);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }
        else if (Part == "Wall")
        {
            renderer.sortingOrder = 1;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, 180);
            RectTransform rectTransform = GetComponent<RectTransform>();
            // The wall is the only part scaled at 130 instead of 147.0359, and its order 1 puts it
            // behind every other part in the same layer.
            rectTransform.localScale = new Vector2(130f, 130f);
        }
        else if(Part == "Center")
        {
            renderer.sortingOrder = 8;
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, -80);
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.localScale = new Vector2(147.0359f, 147.0359f);
        }

    }

    IEnumerator LoadAsyncTextureCoroutine()
    {
        // StartCoroutine runs this body synchronously up to the first yield, so the path is built
        // and the request started at once. A later change to Type does not affect a request
        // already made.
        SVGRenderer renderer = this.GetComponent<SVGRenderer>();

        if (Part == "Accessorie2")
        {
            ResourceRequest resReq = Resources.LoadAsync<SVGAsset>("SVG/Accessorie" + Type);

            while (!resReq.isDone)
            {
                // Yielding 0 resumes on the next frame, so this polls once per frame until loading
                // finishes.
                yield return 0;
            }

            // The as-cast yields null when no SVGAsset was found, and that null is assigned.
            renderer.vectorGraphics = resReq.asset as SVGAsset;
        }
        else
        {
            ResourceRequest resReq = Resources.LoadAsync<SVGAsset>("SVG/" + Part + Type);

            while (!resReq.isDone)
            {
                yield return 0;
            }

            renderer.vectorGraphics = resReq.asset as SVGAsset;
        }
    }

    /// <summary>
    /// Each call starts its own coroutine, and each coroutine assigns its asset when done. If calls
    /// overlap, the graphic ends as whichever request finished last.
    /// </summary>
    public void Spritechange(string Typed)
    {
       Type = Typed;

        // 一連のタスク登録
        StartCoroutine(LoadAsyncTextureCoroutine());
    
    }

}
