/*
 * Wraps Android Java objects from the light-game SDK so C# code can fill them in before passing
 * them on. The wrappers build their Java object in the constructor, and their setters either write
 * Java fields with Set or, for the mini-app info, call Java setter methods. A getter then exposes
 * the live Java object. The ad DTOs share that object through LGBaseConfigAdDTO.JavaObject, which
 * each sealed subclass assigns and then gives the current activity as its context. The share DTOs
 * attach the activity the same way and can nest a DyMicroAPPInfo.
 */
namespace ByteDance.Union
{
        /// <summary>
        /// 视频分享编辑类
        /// </summary>
        public class LGAIVideoEditorShareDTO
        {
            /// <summary>
            /// Java-side DTO that every setter writes into; it is created once in the constructor
            /// and GetAndroidJavaObject returns this same reference, so Set calls made later still
            /// show through a reference that was already handed out.
            /// </summary>
            private UnityEngine.AndroidJavaObject editShareDTO;

            public LGAIVideoEditorShareDTO()
            {
                // AndroidJavaObject resolves the Java class name through JNI at run time, so a
                // name that does not match the SDK class fails here rather than at compile time.
                editShareDTO = new UnityEngine.AndroidJavaObject("com.ss.union.sdk.videoshare.dto.LGAIVideoEditorShareDTO");
                if (editShareDTO != null)
                {
                    // Fills the Java activity field with the value LightGameSDK.GetActivity
                    // returns, so callers never have to set it themselves.
                    editShareDTO.Set("activity", LightGameSDK.GetActivity());
                }
            }

            /// <summary>
            /// 设置视频预制分享地址
            /// </summary>
            /// <param name="inputVideoPath"></param>
            public void SetInputVideoPath(string inputVideoPath)
            {
                // Each setter writes the Java field named by the string argument; that name, not
                // the C# method name, is what the Java side reads.
                editShareDTO.Set("inputVideoPath", inputVideoPath);
            }

            /// <summary>
            /// 编辑后是否进行分享
            /// </summary>
            /// <param name="share"></param>
            public void SetDyShareAfterEditoredVideo(bool share)
            {
                // The C# method name and the Java field name differ here: the value is written to
                // dyShareAfterEditedVideo.
                editShareDTO.Set("dyShareAfterEditedVideo", share);
            }

            /// <summary>
            /// 设置返回时的跳转路径
            /// </summary>
            public void SetBackClass(string backClassPath)
            {
                editShareDTO.Set("backClassName", backClassPath);
            }

            /// <summary>
            /// 设置视频深度跳转Extra数据
            /// </summary>
            public void SetDyMicroAPPInfo(LGDouyinShareDTO.DyMicroAPPInfo dyMicroAPPInfo)
            {
                // Stores the same Java object that the DyMicroAPPInfo wraps, so later setter calls
                // on that DyMicroAPPInfo still change what this DTO holds; a null argument throws
                // NullReferenceException before any Java call is made.
                editShareDTO.Set("dyMicroAppInfo", dyMicroAPPInfo.GetAndroidJavaObject());
            }
            public UnityEngine.AndroidJavaObject GetAndroidJavaObject()
            {
                // Returns the live Java object with every field set so far.
                return editShareDTO;
            }
        }
        /// <summary>
        /// 广告配置类
        /// </summary>
        public class LGBaseConfigAdDTO
        {
            /// <summary>
            /// Codes for SetVideoPlayOrientation; AdOrientation.ToAndroid maps Vertical and
            /// Horizontal through these two constants.
            /// </summary>
            public const int ORIENTATION_VERTICAL = 1;
            public const int ORIENTATION_HORIZONTAL = 2;

            /// <summary>
            /// 广告类型
            /// </summary>
            public enum AdType
            {
                /// <summary>
                /// Each member carries an explicit number, so reordering the members does not
                /// change their values.
                /// </summary>
                TYPE_NATIVE_BANNER = 1,
                TYPE_FULL_SCREEN_VIDEO = 8,
                TYPE_REWARD_VIDEO = 7
            }

            /// <summary>
            /// The subclass constructors assign this Java ad DTO, but the base class never does, so
            /// on a bare LGBaseConfigAdDTO every base setter returns without effect.
            /// </summary>
            internal UnityEngine.AndroidJavaObject JavaObject { get; set; }
            /// <summary>
            /// 设置CodeID
            /// </summary>
            /// <param name="codeID"></param>
            public void SetCodeID(string codeID)
            {
                if (JavaObject != null)
                {
                    JavaObject.Set("codeID", codeID);
                }
            }
            /// <summary>
            /// 设置期望的广告图片宽高
            /// </summary>
            /// <param name="imageSize"></param>
            public void SetExpectedImageSize(ExpectedImageSize imageSize)
            {
                // A missing Java object and a null size are both ignored without error, which
                // leaves any earlier expectedImageSize in place.
                if (JavaObject == null || imageSize == null)
                {
                    return;
                }
                // Builds the nested Java class, where $ separates the outer and inner class names
                // in JNI, using a constructor that takes width and then height; for example, new
                // ExpectedImageSize(640, 320) becomes a Java object built from (640, 320).
                UnityEngine.AndroidJavaObject javaImageSize = new UnityEngine.AndroidJavaObject(
                    "com.ss.union.sdk.ad.dto.LGBaseConfigAdDTO$ExpectedImageSize", imageSize.Width, imageSize.Height);
                JavaObject.Set("expectedImageSize", javaImageSize);
            }

            /// <summary>
            /// 期望的广告图片宽高类
            /// </summary>
            public class ExpectedImageSize
            {
                /// <summary>
                /// 期望图片的宽度，单位dp
                /// </summary>
                public int Width { get; set; }

                /// <summary>
                /// 期望图片的高度，单位dp
                /// </summary>
                public int Height { get; set; }

                /// <summary>
                /// Width and Height reach Java only when SetExpectedImageSize runs, so changing
                /// them afterwards does not alter a DTO that has already been set.
                /// </summary>
                public ExpectedImageSize(int width, int height)
                {
                    this.Width = width;
                    this.Height = height;
                }
            }
            /// <summary>
            /// 设置是否支持deeplink
            /// </summary>
            public void SetSupDeepLink(bool supDeepLink)
            {
                if (JavaObject == null)
                {
                    return;
                }
                JavaObject.Set("supDeekLink", supDeepLink);
            }
            /// <summary>
            /// 设置期望请求数
            /// </summary>
            /// <param name="count"></param>
            public void SetRequestAdCount(int count)
            {
                if (JavaObject == null)
                {
                    return;
                }
                // Passed through without checks, so a count of zero or less reaches Java as given.
                JavaObject.Set("requestAdCount", count);
            }
            /// <summary>
            /// 设置广告播放方向
            /// </summary>
            /// <param name="orientation"></param>
            public void SetVideoPlayOrientation(int orientation)
            {
                if (JavaObject != null)
                {
                    // Takes the raw int, so pass ORIENTATION_VERTICAL, ORIENTATION_HORIZONTAL or
                    // the result of AdOrientation.ToAndroid; any other value goes to Java
                    // unchanged.
                    JavaObject.Set("videoPlayOrientation", orientation);
                }
            }
        }
        /// <summary>
        /// 抖音分享DTO
        /// </summary>
        public sealed class LGDouyinShareDTO
        {
            /// <summary>
            /// 分享类型
            /// </summary>
            public enum Type
            {
                /// <summary>
                /// Used only to choose a Java enum constant in SetShareType; the C# ordinals are
                /// never sent to Java.
                /// </summary>
                PICTURE, VIDEO
            }
            /// <summary>
            /// Java share DTO created in the constructor; GetDouyinDTO returns this same reference.
            /// </summary>
            private UnityEngine.AndroidJavaObject shareDTO;
            public LGDouyinShareDTO()
            {
                shareDTO = new UnityEngine.AndroidJavaObject("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO");
                if (shareDTO != null)
                {
                    shareDTO.Set("activity", LightGameSDK.GetActivity());
                }
            }


            public static string GetBaseDir()
            {
                // Creates a throwaway instance, calls the static Java method getShareFilePath on
                // its class and returns the string it gives back.
                UnityEngine.AndroidJavaObject shareDTO = new UnityEngine.AndroidJavaObject("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO");
                return shareDTO.CallStatic<string>("getShareFilePath");
            }
            /// <summary>
            /// 添加分享文件路径
            /// </summary>
            /// <param name="filePath"></param>
            public void AddFilePath(string filePath)
            {
                if (shareDTO == null)
                {
                    return;
                }
                // Reads the Java list held in pathList, appends the path and writes the list back,
                // so paths build up in the order of the calls; add is typed as returning bool
                // because the Java method does.
                UnityEngine.AndroidJavaObject pathList = shareDTO.Get<UnityEngine.AndroidJavaObject>("pathList");
                pathList.Call<bool>("add", filePath);
                shareDTO.Set("pathList", pathList);
            }
            /// <summary>
            /// 设置分享类型
            /// 图片(LGDouyinShareDTO.Type.PICTURE), 视频(LGDouyinShareDTO.Type.VIDEO)
            /// </summary>
            /// <param name="type"></param>
            public void SetShareType(Type type)
            {
                if (shareDTO == null)
                {
                    return;
                }
                // $Type refers to the Java enum nested in LGDouYinShareDTO; its constants are read
                // as static fields.
                UnityEngine.AndroidJavaClass typeClass = new UnityEngine.AndroidJavaClass("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO$Type");
                // Starts from VIDEO and switches only for PICTURE, so any other value, including
                // an out-of-range cast, is shared as video.
                UnityEngine.AndroidJavaObject typeObject = typeClass.GetStatic<UnityEngine.AndroidJavaObject>("VIDEO");
                if (type == Type.PICTURE)
                {
                    typeObject = typeClass.GetStatic<UnityEngine.AndroidJavaObject>("PICTURE");
                }
                shareDTO.Set<UnityEngine.AndroidJavaObject>("type", typeObject);
            }
            /// <summary>
            /// 设置返回时的跳转路径
            /// </summary>
            public void SetBackClass(string backClassPath)
            {
                // Writes the same Java field name, backClassName, that LGAIVideoEditorShareDTO
                // uses.
                shareDTO.Set<string>("backClassName", backClassPath);
            }

            /// <summary>
            /// 设置视频深度跳转Extra数据
            /// </summary>
            public void SetDyMicroAPPInfo(DyMicroAPPInfo dyMicroAPPInfo)
            {
                shareDTO.Set("dyMicroAppInfo", dyMicroAPPInfo.GetAndroidJavaObject());
            }
            /// <summary>
            /// Internal accessor that gives other code in the assembly the live Java DTO with every
            /// field set so far.
            /// </summary>
            internal UnityEngine.AndroidJavaObject GetDouyinDTO()
            {
                return shareDTO;
            }

            /// <summary>
            /// Unlike the other wrappers, it fills its Java object by calling the object's setter
            /// methods instead of writing fields.
            /// </summary>
            public class DyMicroAPPInfo
            {
                private UnityEngine.AndroidJavaObject dyMicroAPPInfo;
                public DyMicroAPPInfo()
                {
                    // Created once; this is the object that SetDyMicroAPPInfo on either share DTO
                    // stores.
                    dyMicroAPPInfo = new UnityEngine.AndroidJavaObject("com.bytedance.sdk.open.aweme.base.TikTokMicroAppInfo");
                }

                /// <summary>
                /// 设置抖音小程序标题
                /// </summary>
                public void SetAppTitle(string title)
                {
                    // Each setter here returns silently when no Java object exists and otherwise
                    // calls the matching Java setter with the value unchanged.
                    if (dyMicroAPPInfo == null)
                    {
                        return;
                    }
                    dyMicroAPPInfo.Call("setAppTitle", title);
                }

                /// <summary>
                /// 设置抖音视频描述
                /// </summary>
                public void SetDescription(string description)
                {
                    if (dyMicroAPPInfo == null)
                    {
                        return;
                    }
                    dyMicroAPPInfo.Call("setDescription", description);
                }

                /// <summary>
                /// 抖音小程序ID
                /// </summary>
                public void SetAppId(string appId)
                {
                    if (dyMicroAPPInfo == null)
                    {
                        return;
                    }
                    dyMicroAPPInfo.Call("setAppId", appId);
                }
                /// <summary>
                /// 跳转抖音小程序Url
                /// </summary>
                public void SetAppUrl(string appUrl)
                {
                    if (dyMicroAPPInfo == null)
                    {
                        return;
                    }
                    dyMicroAPPInfo.Call("setAppUrl", appUrl);
                }
                internal UnityEngine.AndroidJavaObject GetAndroidJavaObject()
                {
                    // Returns the wrapped Java object itself, not a copy, which is why later
                    // setter calls still reach the DTOs that stored it.
                    return dyMicroAPPInfo;
                }
            }
        }
        /// <summary>
        /// 全屏广告配置类
        /// 转换类型：LGBaseConfigAdDTO.AdType.TYPE_FULL_SCREEN_VIDEO
        /// </summary>
        public sealed class LGFullScreenVideoAdDTO : LGBaseConfigAdDTO
        {
        /// <summary>
        /// 默认宽高 单位是物理像素需要根据设备进行转换
        /// </summary>
             public const int DEFAULT_EXPECTED_IMAGE_WIDTH = 1080;
             public const int DEFAULT_EXPECTED_IMAGE_HEIGHT = 1920;
            public LGFullScreenVideoAdDTO()
            {
                // Assigns the inherited JavaObject so that the base setters act on a full-screen
                // video DTO.
                JavaObject = new UnityEngine.AndroidJavaObject("com.ss.union.sdk.ad.dto.LGFullScreenVideoAdDTO");
                // Writes the Java object's string form to the Unity console each time one is
                // constructed.
                UnityEngine.Debug.Log("LGFullScreenVideoAdDTO" + JavaObject);
                if (JavaObject != null)
                {
                    // The ad DTOs receive the activity in a field named context, whereas the share
                    // DTOs use a field named activity.
                    JavaObject.Set("context", LightGameSDK.GetActivity());
                }
            }
        }
        /// <summary>
        /// Native信息流广告配置类
        /// </summary>
        /// 转换类型：LGBaseConfigAdDTO.AdType.TYPE_NATIVE_BANNER
        public sealed class LGNativeBannerAdDTO : LGBaseConfigAdDTO
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            public LGNativeBannerAdDTO()
            {
                // Same pattern as the full-screen DTO: create the Java banner DTO, then attach the
                // activity as its context.
                JavaObject = new UnityEngine.AndroidJavaObject("com.ss.union.sdk.ad.dto.LGNativeBannerAdDTO");
                if (JavaObject != null)
                {
                    JavaObject.Set("context", LightGameSDK.GetActivity());
                }
            }
        }
        /// <summary>
        /// 激励广告配置类
        /// </summary>
        /// 转换类型：LGBaseConfigAdDTO.AdType.TYPE_REWARD_VIDEO
        public sealed class LGRewardVideoAdDTO : LGBaseConfigAdDTO
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            public LGRewardVideoAdDTO()
            {
                // Creates the Java reward-video DTO that both the base setters and the reward
                // setters below write into.
                JavaObject = new UnityEngine.AndroidJavaObject("com.ss.union.sdk.ad.dto.LGRewardVideoAdDTO");

                if (JavaObject != null)
                {
                    JavaObject.Set("context", LightGameSDK.GetActivity());
                }
            }
            /// <summary>
            /// 设置用户ID
            /// </summary>
            /// <param name="userID"></param>
            public void SetUserID(string userID)
            {
                // The reward setters follow the base pattern: they do nothing when no Java object
                // exists and otherwise write the named field.
                if (JavaObject == null)
                {
                    return;
                }
                JavaObject.Set("userID", userID);
            }
            /// <summary>
            /// 设置奖品名字
            /// </summary>
            /// <param name="rewardName"></param>
            public void SetRewardName(string rewardName)
            {
                if (JavaObject == null)
                {
                    return;
                }
                JavaObject.Set("rewardName", rewardName);
            }
            /// <summary>
            /// 设置奖品数量
            /// </summary>
            /// <param name="rewardAmount"></param>
            public void SetRewardAmount(int rewardAmount)
            {
                if (JavaObject == null)
                {
                    return;
                }
                // Passed without checks, so an amount of zero or less reaches Java as given.
                JavaObject.Set("rewardAmount", rewardAmount);
            }
            /// <summary>
            /// 设置用户自定义额外参数
            /// </summary>
            /// <param name="extra"></param>
            public void SetExtra(string extra)
            {
                if (JavaObject == null)
                {
                    return;
                }
                // A free-form string copied to Java unchanged.
                JavaObject.Set("extra", extra);
            }
        }

        /// <summary>
        /// 屏幕录制配置DTO
        /// </summary>
        public sealed class LGScreenRecordDTO
        {

            /// <summary>
            /// 屏幕录制操作回调
            /// 参考： LGScreenRecordOperateCallback
            /// </summary>
            public LGScreenRecordOperate Operate { get; set; }

            /// <summary>
            /// 是否需要弹出编辑界面
            /// </summary>
            /// <param name="isNeed"></param>
            public void SetIsNeedEditor(bool isNeed)
            {

            }

            /// <summary>
            /// 设置录制帧数
            /// </summary>
            /// <param name="frameInterval"></param>
            public void SetFrameIntervalKey(int frameInterval)
            {

            }

            /// <summary>
            /// 设置比特率
            /// </summary>
            /// <param name="averageBits"></param>
            public void SetAverageBit(double averageBits)
            {

            }
        }
}
