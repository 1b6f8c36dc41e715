/*
 * Holds static configuration for a user-center service: the app credentials and a set of relative
 * endpoint path strings. SetKeys replaces the three credential values for the whole process. The
 * MonoBehaviour callbacks are empty.
 */
using UnityEngine;

public class IxveViaUserCenter : MonoBehaviour
{
    /// <summary>
    /// These fields are static, so values set by SetKeys are shared by every instance and persist
    /// until set again.
    /// </summary>
    private static string appid = "YOUR_APP_ID";
    private static string clientkey = "YOUR_CLIENT_KEY";
    private static string admin_id = "10006";

    /// <summary>
    /// Paths are relative and have no leading slash. api_login and api_user_login hold the same
    /// path.
    /// </summary>
    private static string api_ver = "api/ver/get2";
    private static string api_login = "api/user/login";
    private static string api_server_list = "api/servers/lists";
    private static string api_notice = "api/notice/lists";
    private static string api_user_login = "api/user/login";
    private static string api_social_login = "api/user/social_login";
    private static string api_get_user_info = "api/user/get_user_info";
    private static string api_update_user_info = "api/user/update_user_info";
    private static string api_orders_verify = "api/orders/verify";
    private static string api_orders_generate = "api/orders/generate";
    private static string api_giftcode_get = "api/giftcode/getcode";
    private static string api_di_up = "api/di/up";
    private static string api_adtrack = "api/user/adtrack";
    private static string api_feedback = "api/feedback/up";
    private static string api_phone_code = "api/user/code";
    private static string api_if_bind = "api/user/ifbind";
    private static string api_bind = "api/user/bind";
    private static string api_unbind = "api/user/unbind";
    private static string api_qlist = "api/qlist/getlist";
    private static string api_batch = "api/stat/batch";
    private static string api_id_auth = "api/user/id_auth";

    public static void SetKeys(string appid, string clientkey, string admin_id)
    {
        // Class qualification is required because the parameters shadow the fields; an unqualified
        // assignment would only reassign the parameter. All three values are overwritten without
        // checks, null included.
        IxveViaUserCenter.appid = appid;
        IxveViaUserCenter.clientkey = clientkey;
        IxveViaUserCenter.admin_id = admin_id;
    }
    #region MONO

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    #endregion
}
