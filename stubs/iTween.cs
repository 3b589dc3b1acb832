// Stand-in for the iTween animation library: there are no frames of animation here, so each call
// leaves its target at once where the tween would end. A "From" tween and a punch end where the
// target already is.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { easeOutBack, easeOutBounce, easeInOutBounce, easeInOutExpo }
    public enum LoopType { loop }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    static Vector3 To(Vector3 from, Hashtable args)
    {
        if (args.ContainsKey("x")) from.x = System.Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) from.y = System.Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) from.z = System.Convert.ToSingle(args["z"]);
        return from;
    }

    public static void MoveTo(GameObject target, Hashtable args) { target.transform.position = To(target.transform.position, args); }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vector3 e = To(target.transform.rotation.eulerAngles, args);
        target.transform.rotation = Quaternion.Euler(e.x, e.y, e.z);
    }

    public static void ScaleTo(GameObject target, Hashtable args) { target.transform.localScale = To(target.transform.localScale, args); }

    public static void MoveFrom(GameObject target, Hashtable args) { }

    public static void ScaleFrom(GameObject target, Hashtable args) { }

    public static void PunchScale(GameObject target, Hashtable args) { }
}
