using UnityEngine;
using UnityEngine.UI;

public class GripControl : MonoBehaviour
{
    public RectTransform rctTranform;
    public float Count_target;
    public GridLayoutGroup Grip;

    // Start is called before the first frame update
    void Start()
    {
        Grip.cellSize = new Vector2(rctTranform.rect.width / Count_target, rctTranform.rect.height);
    }

   
}
