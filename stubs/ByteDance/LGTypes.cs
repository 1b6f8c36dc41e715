// Stand-in for the ByteDance LightGame SDK's result types, callback interfaces and enums (only what the game's files use).
namespace ByteDance.Union
{
    public enum AdOrientation { Vertical, Horizontal }
    public enum AdSlotType { Banner, InteractionAd }
    public enum LGBURitSceneType { BURitSceneType_custom }
    public enum LGScreenRecordOperate { }

    public class LGSDKBaseResult
    {
        public int Errno;
        public string ErrMsg;
    }

    public class LGAntiAddictionGlobalResult : LGSDKBaseResult
    {
        public bool ExitApp;
    }

    public class LGScreenRecordResult { }

    public class LGUser
    {
        public string NickName, Token, OpenID, Avatar, Mobile;
        public int LoginType;
        public bool IsLogin, isRealNameVerified, isAdult;
    }

    public interface ILGLoginCallback
    {
        void OnFail(LGSDKBaseResult result);
        void OnSuc(LGUser user);
    }

    public interface ILGAntiAddictionGlobalCallback
    {
        void onTriggerAntiAddiction(LGAntiAddictionGlobalResult result);
    }

    public interface ILGRealNameVerifiedCallback
    {
        void OnFail(LGSDKBaseResult result);
        void OnSuc(bool isAdult);
    }

    public interface ILGDeviceRealNameVerifiedInfoCallback
    {
        void OnFail(LGSDKBaseResult result);
        void OnSuc(bool isRealNameVerified, bool isAdult);
    }

    public interface ILGRewardVideoAdCallback
    {
        void OnError(int code, string message);
        void OnRewardVideoAdLoad(object ad);
    }

    public interface ILGRewardAdInteractionCallback
    {
        void OnViewRenderSucc();
        void OnViewRenderFail(int code, string message);
        void OnRewardVerifyFail();
        void OnAdShow();
        void OnAdVideoBarClick();
        void OnAdClose();
        void OnVideoComplete();
        void OnVideoError();
        void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName);
        void OnSkippedVideo();
    }

    public interface ILGPaySupportCallback { void OnFail(LGSDKBaseResult result); }
    public interface ILGPayCallback { void OnFail(LGSDKBaseResult result); }

    // Passed through only: the stand-in never calls these.
    public interface ILGDouYinShareCallback { }
    public interface ILGQuickDouyinShareCallback { }
    public interface ILGDouyinShareVideoPreviewCallback { }
    public interface ILGHighQualityDouyinShareCallback { }
    public interface ILGScreenRecordCallback { }
    public interface ILGAIVideoEditorShareCallback { }
    public interface ILGSwitchAccountCallback { }
    public interface ILGAccountBindCallback { }
}
