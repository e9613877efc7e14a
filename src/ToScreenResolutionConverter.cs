using UnityEngine;

public class ToScreenResolutionConverter : MonoBehaviour
{
    const int screenDefaultWidth = 1920;
    const int screenDefaultHeight = 1080;

    float DefaultAspectRatio
    {
        get
        {
            return 1f;
        }
    }

    float CurrentAspectRatio
    {
        get
        {
            // Integer division: 1920/1080 gives 1, not 1.78.
            return Screen.width / Screen.height;
        }
    }

    public Vector3 ConvertVector(Vector3 vectorToConvert)
    {
        return new Vector3(ConvertX(vectorToConvert.x), ConvertY(vectorToConvert.y));
    }

    /// <summary>
    /// Sometimes we need to move objects position relative to mouse.
    /// Example: We are moving objects in euclidean space limited by screen resolution, but to calculate
    /// probem relatively to USER's mouse position, we need to convert position into default screen resolution space. 
    /// Output vector is relative to screen space <em> INSIDE </em> the euclidean space.
    /// </summary>
    /// <param name="vectorToConvert"></param>
    public Vector3 ConvertVectorInverse(Vector3 vectorToConvert)
    {
        // Both axes are divided by the same factor, Screen.width/1920, so vertical scaling follows
        // the width. On 960x540 a vector (100,50) becomes (200,100).
        return new Vector3(
            vectorToConvert.x * screenDefaultWidth / Screen.width,
            vectorToConvert.y * screenDefaultHeight / (Screen.width * screenDefaultHeight / screenDefaultWidth));
    }

    /// <summary>
    /// shifts vector to screen resolution bigger than 1920x1080.
    /// </summary>
    /// <param name="rectTransformToConvert"></param>
    public RectTransform ConvertRectTransform(RectTransform rectTransformToConvert)
    {
        rectTransformToConvert.position = ConvertVector(rectTransformToConvert.position);
        return rectTransformToConvert;
    }

    public Vector2 ConvertVector2(Vector2 vectorToConvert)
    {
        return new Vector2(vectorToConvert.x, vectorToConvert.y);
    }

    float ConvertX(float x)
    {
        // On a 3840-wide screen, x = 100 becomes 200.
        return x * Screen.width / screenDefaultWidth;
    }
    float ConvertY(float y)
    {
        return y * Screen.height / screenDefaultHeight;
    }

}
