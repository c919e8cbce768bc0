/*
 * Cross-fades an Image between consecutive sprites of a list using a blend shader material. Play
 * or PlayTo sets the current index and the finish index, SetTexture loads the current and next
 * sprites into the material, and Update raises the blend value each frame, moving on to the next
 * pair when a blend completes until the index reaches finishIndex. The material is static, so
 * every instance shares it and its blend value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using Unit;

namespace Unit
{
    public class UnitTextureBlend : UIBase
    {
        [SerializeField]
        private Image target = null;
        [SerializeField]
        private List<Sprite> sprites = null;

        protected static Material targetMtrl;
        /// <summary>
        /// Set only once the target has the material; until then Update does nothing and Init can
        /// run again.
        /// </summary>
        protected bool isInit = false;

        public struct Setting
        {
            public bool isPlaying;
            public float timeScale;
            public float blendValue;

            public int index;
            public int finishIndex;

            public bool Blending()
            {
                // Advances by fixedDeltaTime times timeScale per call; with a fixedDeltaTime of
                // 0.02 and timeScale 1, a blend takes 50 calls.
                blendValue += Time.fixedDeltaTime * timeScale;
                Mathf.Clamp(blendValue, 0f, 1f);
                // On reaching 1 the value resets to 0, and false signals that the pair is done.
                if (blendValue >= 1f)
                {
                    blendValue = 0;
                    return false;
                }
                return true;
            }
        }

        protected Setting setting = new Setting();

        private void Start()
        {
            Init();
        }

        public override void Init()
        {
            if(isInit)
            {
                return;
            }

            base.Init();

            if (null == target)
                return;

            // Created by the first instance to initialize and reused by all later ones.
            if(null == targetMtrl)
            {
                targetMtrl = new Material(Shader.Find("Lorrotix Shader/UIFX/Blend_Comp"));
                if (null == targetMtrl)
                    return;
            }

            target.material = targetMtrl;

            isInit = true;
        }

        void Update()
        {
            if (!isInit || !setting.isPlaying)
                return;
            
            if (setting.Blending())
            {
                if(null != targetMtrl)
                {
                    targetMtrl.SetFloat("_VarCont1", setting.blendValue);
                }
            }
            else
            {
                // NextIndex wraps, so with three sprites index 2 is followed by 0.
                setting.index = NextIndex(setting.index);
                // Play sets finishIndex to the index after the current one, so it performs one
                // blend and leaves index there for the next Play; PlayTo(0, 2) blends 0 to 1, then
                // 1 to 2, and stops with index 2.
                if (setting.index != setting.finishIndex)
                {
                    setting.isPlaying = true;
                    SetTexture(setting.index);
                }
                else
                {
                    setting.isPlaying = false;
                }
            }
        }

        public void AddSprite(string atlasName, string spriteName)
        {
            // Loads the atlas by name through the asset manager, then adds the named sprite from
            // it.
            var atlas = Manage.Singleton<Manage.AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, string.Empty, atlasName);
            AddSprite(atlas, spriteName);
        }

        public void AddSprite(SpriteAtlas atlas, string spriteName)
        {
            AddSprite(atlas.GetSprite(spriteName));
        }

        public void AddSprite(Sprite sprite)
        {
            //리스트가 초기화 되어있지 않다면,
            if(null == sprites)
            {
                sprites = new List<Sprite>();
            }

            sprites.Add(sprite);
        }

        public void Play(float timeScale = 1)
        {
            setting.isPlaying = true;
            setting.timeScale = timeScale;
            setting.blendValue = 0;
            setting.finishIndex = NextIndex(setting.index);

            // Play and PlayTo use targetMtrl directly, so Init must have created it beforehand.
            SetTexture(setting.index);
            targetMtrl.SetFloat("_VarCont1", setting.blendValue);
        }

        public void PlayTo(int startIndex, int nextIndex, float timeScale = 1)
        {
            setting.isPlaying = true;
            setting.timeScale = timeScale;
            setting.blendValue = 0;
            setting.index = startIndex;
            setting.finishIndex = nextIndex;

            SetTexture(setting.index);
            targetMtrl.SetFloat("_VarCont1", setting.blendValue);
        }

        public void SetTexture(int index)
        {
            int nextIndex = NextIndex(index);
            // Out-of-range indexes change nothing; with an empty list NextIndex returns 0, so this
            // check returns.
            if (sprites.Count <= index ||
                sprites.Count <= nextIndex)
                return;

            if(null != target)
            {
                target.sprite = sprites[index];
            }

            if (null != targetMtrl)
            {
                targetMtrl.SetTexture("_MainTex", sprites[index].texture);
                // _MainTex receives the current sprite and _SubTex the next one, the pair the
                // blend value fades between.
                targetMtrl.SetTexture("_SubTex", sprites[nextIndex].texture);
            }                
        }

        public void ChangeTexture(int index, Sprite sprite)
        {
            // Only an in-range index with a non-null sprite is replaced; the material shows it
            // after the next SetTexture.
            if (null != sprites && -1 < index && index < sprites.Count && null != sprite)
            {
                sprites[index] = sprite;
            }
        }

        private int NextIndex(int index)
        {
            int nextIndex = (index + 1);
            if (sprites.Count <= nextIndex)
                nextIndex = 0;
            return nextIndex;
        }
    }
}
