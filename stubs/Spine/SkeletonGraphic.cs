// Stand-in for the Spine runtime's Unity side (spine-unity; skeletal animation is not rebuilt): SkeletonDataAsset reading the animations of its JSON, SkeletonGraphic running its AnimationState on the frame loop, with the project's ChangeGray.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class AtlasAssetBase : ScriptableObject { }

    public class SkeletonDataModifierAsset : ScriptableObject { }

    public class SkeletonDataAsset : ScriptableObject
    {
        public AtlasAssetBase[] atlasAssets = new AtlasAssetBase[0];
        public float scale = 0.01f;
        public TextAsset skeletonJSON;
        public List<SkeletonDataModifierAsset> skeletonDataModifiers = new List<SkeletonDataModifierAsset>();
        public string[] fromAnimation = new string[0];
        public string[] toAnimation = new string[0];
        public float[] duration = new float[0];
        public float defaultMix;
        public RuntimeAnimatorController controller;
        SkeletonData skeletonData;
        AnimationStateData stateData;

        public bool IsLoaded { get { return skeletonData != null; } }

        public static SkeletonDataAsset CreateRuntimeInstance(TextAsset skeletonDataFile, AtlasAssetBase atlasAsset, bool initialize, float scale)
        {
            return CreateRuntimeInstance(skeletonDataFile, new[] { atlasAsset }, initialize, scale);
        }

        public static SkeletonDataAsset CreateRuntimeInstance(TextAsset skeletonDataFile, AtlasAssetBase[] atlasAssets, bool initialize, float scale)
        {
            SkeletonDataAsset asset = CreateInstance<SkeletonDataAsset>();
            asset.skeletonJSON = skeletonDataFile;
            asset.atlasAssets = atlasAssets;
            asset.scale = scale;
            if (initialize) asset.GetSkeletonData(true);
            return asset;
        }

        public void Clear() { skeletonData = null; stateData = null; }

        // Read once from the JSON's "animations": each one's duration is the latest key time in it.
        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonJSON == null) return null;
            if (skeletonData != null) return skeletonData;
            SkeletonData data = new SkeletonData();
            // Malformed JSON throws here, and quiet is never read, whereas spine-unity's
            // GetSkeletonData catches a failed read, logs it unless quiet is set, and returns
            // null.
            using (JsonDocument doc = JsonDocument.Parse(skeletonJSON.text))
                if (doc.RootElement.TryGetProperty("animations", out JsonElement animations))
                    foreach (JsonProperty a in animations.EnumerateObject()) data.Animations.Add(new Animation(a.Name, LastTime(a.Value)));
            skeletonData = data;
            stateData = new AnimationStateData(data);
            FillStateData();
            return data;
        }

        static float LastTime(JsonElement e)
        {
            float t = 0;
            if (e.ValueKind == JsonValueKind.Object)
                foreach (JsonProperty p in e.EnumerateObject()) t = Math.Max(t, p.Name == "time" ? p.Value.GetSingle() : LastTime(p.Value));
            else if (e.ValueKind == JsonValueKind.Array)
                foreach (JsonElement c in e.EnumerateArray()) t = Math.Max(t, LastTime(c));
            return t;
        }

        public void FillStateData()
        {
            if (stateData == null) return;
            stateData.DefaultMix = defaultMix;
            for (int i = 0; i < fromAnimation.Length; i++) stateData.SetMix(fromAnimation[i], toAnimation[i], duration[i]);
        }

        public AnimationStateData GetAnimationStateData()
        {
            GetSkeletonData(false);
            return stateData;
        }
    }

    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public float timeScale = 1f;
        public AnimationState AnimationState { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            Initialize(false);
        }

        // Builds the AnimationState from the data asset; without overwrite, one already built stays.
        public void Initialize(bool overwrite)
        {
            if (AnimationState != null && !overwrite) return;
            if (skeletonDataAsset == null || skeletonDataAsset.GetSkeletonData(false) == null) return;
            AnimationState = new AnimationState(skeletonDataAsset.GetAnimationStateData());
        }

        void Update()
        {
            // Only timeScale scales the step; spine-unity's SkeletonGraphic also has an
            // unscaledTime option and poses a skeleton and rebuilds its mesh every frame, and none
            // of that happens here.
            if (AnimationState != null) AnimationState.Update(Time.deltaTime * timeScale);
        }

        // The project's addition to its Spine runtime, after its IGrayable graphics: a grey above 0 turns on _GRAY in its own copy of the material.
        public void ChangeGray(int gray)
        {
            Material mat = new Material(material);
            if (gray > 0) mat.EnableKeyword("_GRAY");
            else mat.DisableKeyword("_GRAY");
            material = mat;
        }
    }
}
