/*
 * Calls a static method of a Java class named by its full name, through an AndroidJavaClass that
 * the using block disposes right after the call; the generic form converts the result to T.
 */
using UnityEngine;
public class AndroidDevTools
{
    public static T CallJavaStatic<T>(string clz_JavaClazz, string method, params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(clz_JavaClazz))
        {
            if (jc != null)
            {
                return jc.CallStatic<T>(method, args);
            }
        }
        return default(T);
    }
    public static void CallJavaStatic(string clz_JavaClazz, string method, params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(clz_JavaClazz))
        {
            if (jc != null)
            {
                jc.CallStatic(method, args);
            }
        }
    }
}
