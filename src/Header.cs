/*
 * Resizes this object's RectTransform each frame so its width equals the parent's and its height
 * is realheight times the smaller of the parent's scale factors against a 1032 by 600 reference
 * size.
 */
using UnityEngine;
using UnityEngine.UI;

//UI缩放类
public class Header : MonoBehaviour
{
    public RectTransform parentsize; //定义组件指定一个父节点，就是你需要缩放的节点参照物，让它的大小变化是随着父节点开始变化的
    public float realwidth; //定义组件的宽，可以在unity中修改预先定义好的真实大小
    public float realheight; //定义组件的高，可以在unity中修改预先定义好的真实大小
    void Update()  //持续检测，如果父节点大小变化了，就变化
    {
        float widthScale = parentsize.rect.width/1032.0f; //定义横向比例
        float heightScale = parentsize.rect.height/600.0f; //定义高度比例
        float finalScale = 0;//定于比例变量
        // Example: a 2064x900 parent gives factors 2.0 and 1.5, so 1.5 is used.
        if(widthScale < heightScale) //判断用哪个比例如果是宽小用宽的比例，如果是高小用高的比例
        {
           finalScale = widthScale; //如果横向比例度小，就用横向的比例
        }
        else
        {
           finalScale = heightScale; //如果高度比例小，就用高度的比例
        }
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(parentsize.rect.width,realheight*finalScale);//根据比例变化本节点的长度
    }
}
