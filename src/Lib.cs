/*
 * Static helpers shared by the game: recursive layer assignment, cloning a prefab under a parent
 * with a reset local transform, removing children, splitting strings and parsing numbers,
 * formatting second counts as clock or unit strings, mapping world points to screen offsets from
 * the center, and reading XML attributes.
 */
using UnityEngine;
using System.Xml;

public class Lib : MonoBehaviour
{
    #region Util

    /// <summary>
    /// 设置层级
    /// </summary>
    public static void SetLayer(Transform trans, string layerName)
    {
        SetLayer(trans, LayerMask.NameToLayer(layerName));
    }

    /// <summary>
    /// 设置层级
    /// </summary>
    public static void SetLayer(Transform trans, int layer)
    {
        // Recurses depth first over the whole hierarchy, inactive children included.
        trans.gameObject.layer = layer;
        foreach (Transform child in trans)
        {
            SetLayer(child, layer);
        }
    }

    /// <summary>
    /// 实例化物体
    /// </summary>
    public static GameObject AddObject(GameObject obj, Transform parent)
    {
        GameObject clone = GameObject.Instantiate(obj) as GameObject;
        // Setting parent this way keeps the world transform, so the local position, rotation and
        // scale are reset afterwards to put the clone at the parent's origin at unit scale.
        clone.transform.parent = parent;
        clone.transform.localPosition = Vector3.zero;
        clone.transform.localRotation = Quaternion.identity;
        clone.transform.localScale = Vector3.one;
        return clone;
    }

    /// <summary>
    /// 实例化物体
    /// </summary>
    public static T AddObject<T>(T obj, Transform parent) where T : Component
    {
        // With a null source, an empty GameObject holding a new T is created and cloned, and that
        // template itself remains in the scene.
        if (obj == null)
        {
            GameObject temp = new GameObject();
            temp.AddComponent<T>();
            obj = temp.GetComponent<T>();
        }
        // Passing false leaves the clone's active state as the source had it.
        return AddObject<T>(obj.gameObject, parent, false);
    }

    /// <summary>
    /// 实例化物体
    /// </summary>
    public static T AddObject<T>(T obj, Transform parent, bool active) where T : Component
    {
        if (obj == null)
        {
            GameObject temp = new GameObject();
            temp.AddComponent<T>();
            obj = temp.GetComponent<T>();
        }
        return AddObject<T>(obj.gameObject, parent, active);
    }

    /// <summary>
    /// 实例化物体
    /// </summary>
    public static T AddObject<T>(GameObject obj, Transform parent, bool active) where T : Component
    {
        GameObject clone = GameObject.Instantiate(obj) as GameObject;
        clone.transform.parent = parent;
        clone.transform.localPosition = Vector3.zero;
        clone.transform.localRotation = Quaternion.identity;
        clone.transform.localScale = Vector3.one;

        // Instantiate copies the source's active state; true forces the clone active, while false
        // never deactivates it.
        if (active)
        {
            clone.SetActive(true);
        }

        // Returns the clone's T, or null when the clone has none.
        return clone.GetComponent<T>();
    }

    /// <summary>
    /// 删除子对象
    /// </summary>
    public static void RemoveObjects(Transform root)
    {
        foreach (Transform child in root)
        {
            // Destroy runs at frame end, so deactivating first hides the children and stops their
            // updates at once.
            child.gameObject.SetActive(false);
            Destroy(child.gameObject);
        }
    }

    #endregion

    #region string

    /// <summary>
    /// 截断字符串，返回一个字符串数组
    /// </summary>
    public static string[] ParseStr(string data, string split)
    {
        if (data == null)
        {
            // Null becomes empty, so the result is then an array holding one empty string.
            data = string.Empty;
        }
        return data.Split(new string[]{ split}, System.StringSplitOptions.None);
    }

    /// <summary>
    /// 字符串转整数
    /// </summary>
    public static int StrToInt(string str)
    {
        // Empty gives 0, and so does null through Convert.ToInt32; text that is not an integer
        // throws FormatException.
        if (str != string.Empty)
        {
            return System.Convert.ToInt32(str);
        }
        else
            return 0;
    }

    /// <summary>
    /// 字符串转浮点值
    /// </summary>
    public static float StrToFloat(string str)
    {
        if (str != string.Empty)
        {
            // Parsing follows the current culture's number format.
            return System.Convert.ToSingle(str);
        }
        return 0;
    }

    #endregion

    #region time

    public static string FloatToShortTime(float value)
    {
        // Fractions are dropped, and hours counts all hours rather than hours within a day. For
        // example, 7384 gives "02:03" as hours and minutes, 125 gives "02:05" as minutes and
        // seconds, and 86400 or more gives only the day count with its suffix.
        int intValue = (int)value;
        string tempStr = string.Empty;
        int days = intValue / 86400;
        int hours = intValue / 3600;
        int minutes = (intValue % 3600) / 60;
        int seconds = intValue % 60;

        if (hours >= 24)
        {
            tempStr += days + " 天";
        }
        else
        if (hours == 0)
        {
            if (minutes < 10)
                tempStr += "0";

            tempStr += minutes + ":";

            if (seconds < 10)
                tempStr += "0";

            tempStr += seconds;
        }
        else
        {
            if (hours < 10)
                tempStr += "0";

            tempStr += hours + ":";

            if (minutes < 10)
                tempStr += "0";

            tempStr += minutes;
        }

        return tempStr;
    }

    /// <summary>
    /// Takes whole seconds. Below one hour it gives minutes and seconds; from one hour it gives
    /// hours and minutes (7384 gives 2 and 3). The day form starts from one day.
    /// </summary>
    public static string FloatToTimeString(float value)
    {
        int intValue = (int)value;
        string tempStr = string.Empty;
        int days = intValue / 86400;
        // Hours are taken modulo a day here, so 90061 gives 1 day and 1 hour; each part is
        // unpadded and followed by its unit and a dot.
        int hours = (intValue % 86400) / 3600;
        int minutes = (intValue % 3600) / 60;
        int seconds = (intValue % 60);

        if (days > 0)
        {
            tempStr += days + "天.";
            tempStr += hours + "小时.";
        }
        else
            if (hours > 0)
            {
                tempStr += hours + "小时.";
                tempStr += minutes + "分钟.";
            }
            else
            {
                tempStr += minutes + "分钟.";
                tempStr += seconds + "秒.";
            }

        return tempStr;
    }

    public static string FloatToTime(float value)
    {
        return FloatToTime(value, true);
    }

    public static string FloatToTime(float value,bool viewHour)
    {
        int intValue = (int) value;
        string tempStr = string.Empty;
        // Hours are not wrapped, so 100 hours print as "100". With viewHour the result is hours
        // and minutes ("01:02" for 3725). Without it, the result is minutes within the hour and
        // seconds ("02:05" for 3725), and the hour is dropped.
        int hours = intValue / 3600;
        int minutes = (intValue % 3600) / 60;
        int seconds = (intValue % 60);

        if (viewHour)
        {
            if (hours < 10)
            {
                tempStr +="0";
            }
            tempStr += hours +":";
        }

        if (minutes < 10)
        {
            tempStr += "0";
        }
        tempStr += minutes;

        if (!viewHour)
        {
            tempStr += ":";

            if (seconds < 10)
                tempStr += "0";

            tempStr += seconds.ToString();
        }

        return tempStr;
    }

    /// <summary>
    /// 返回多少秒
    /// </summary>
    public static int TimeToFloat(string value)
    {
        // Expects at least three colon-separated parts; "01:02:05" gives 3725 seconds, and fewer
        // parts throw IndexOutOfRangeException.
        string[] strs = value.Split(new string[] {":"}, System.StringSplitOptions.None);
        return StrToInt(strs[0])*3600 + StrToInt(strs[1])*60 + StrToInt(strs[2]);
    }

    #endregion

    #region NGUI

    public static Vector3 ConvertPointToScreen(Vector3 point)
    {
        if (Camera.main == null)
        {
            return Vector3.zero;
        }
        Vector3 pos = Camera.main.WorldToScreenPoint(point);
        
        // Gives pixels measured from the screen center with z dropped; on a 1920 by 1080 screen,
        // pixel (1000, 500) becomes (40, -40).
        float x = pos.x - Screen.width / 2f;
        float y = pos.y - Screen.height / 2f;
        pos = new Vector3(x, y, 0);

        return pos;
    }


    public static Vector3 ConvertPointToScreenInt(Vector3 point)
    {
        if (Camera.main == null)
        {
            return Vector3.zero;
        }
        Vector3 pos = Camera.main.WorldToScreenPoint(point);

        // The int cast truncates toward zero, so -3.7 becomes -3.
        int x = (int)(pos.x - Screen.width / 2f);
        int y = (int)(pos.y - Screen.height / 2f);

        pos = new Vector3(x,y, 0);

        return pos;
    }

    #endregion

    #region XmlNode

    public static int GetArgInt(XmlNode node, string arg)
    {
        // A missing attribute makes the indexer return null and the Value read throw; an empty
        // value gives 0.
        return StrToInt(node.Attributes[arg].Value);
    }

    public static float GetArgFloat(XmlNode node, string arg)
    {
        return StrToFloat(node.Attributes[arg].Value);
    }

    public static string GetArgStr(XmlNode node, string arg)
    {
        return node.Attributes[arg].Value;
    }

    #endregion
}
