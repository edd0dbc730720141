/*
 * Spawns effect prefabs under pooled root objects and plays their particle systems, animators and
 * animations. The root is returned at once, while the prefab loads asynchronously. PlayEffectAsync
 * pops a root from ObjectPoolManager, positions it and starts the load. When the asset arrives,
 * the callback instantiates it, PlayEffectImpl places it, and a nested EffectItem drives playback.
 * EffectItem either loops until stopped or waits for the duration, calls the completion callback,
 * returns the root to the pool and destroys the instance. StopEffect ends an effect early, whether
 * or not its load has finished.
 */
using UnityEngine;
using System;
using System.Collections;
using XLua;

[LuaCallCSharp]
[Hotfix]
public class EffectManager : SingletonMono<EffectManager>
{
    /// <summary>
    /// Pool key for roots and the name StopEffect checks, so it ignores any transform that did not
    /// come from PlayEffectAsync.
    /// </summary>
    public static string ROOT_NAME = "AsyncEffect";

 //   /// <summary>
    ///// 播放特效
 //   /// </summary>
 //   /// <param name="url">路径</param>
 //   /// <param name="parent">要挂载到的根节点对象</param>
 //   /// <param name="duration">持续时间(秒)</param>
 //   /// <param name="completeCallback">播放结束回调，duration持续时间为-1时为循环播放，不会有回调</param>
    public Transform PlayEffect(string url, Transform parent, float duration, Action completeCallback = null, int sortOrderIncrease = 1 , Action loadedCallback = null)
    {
        // Reads parent.position, so parent must not be null here.
        return PlayEffectAsync(url, parent, parent.position, Quaternion.identity, duration, completeCallback,sortOrderIncrease,loadedCallback);
    }

    /// <summary>
    /// With no parent, the root sits at scene top level at the given position and rotation.
    /// </summary>
    public Transform PlayEffect(string url, Vector3 position, Quaternion rotation, float duration, Action callback = null, int sortOrderIncrease = 1,Action loadedCallback = null)
    {
        return PlayEffectAsync(url, null, position, rotation, duration, callback, sortOrderIncrease,loadedCallback);
    }

    public void StopEffect(Transform particleTrans)
    {
        if (particleTrans != null && particleTrans.gameObject.name == ROOT_NAME)
        {
            // An EffectItem under the root means the prefab has finished loading.
            var effectItem = particleTrans.GetComponentInChildren<EffectItem>();
            if (effectItem != null)
            {
                effectItem.StopEffect();
            }
            else
            {
                // Still loading: the root is hidden now and goes back to the pool when the load completes.
                particleTrans.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 播放子节点的Animator动画
    /// </summary>
    /// <param name="trans"></param>
    public void PlayAllAnimation(Transform trans)
    {
        // Includes inactive children. Each animator with a controller plays the state named after
        // its first clip from normalized time 0, and animators without clips are skipped.
        UnityEngine.Animator[] animators = trans.gameObject.GetComponentsInChildren<UnityEngine.Animator>(true);
        if (animators != null && animators.Length > 0)
        {
            for (int i = animators.Length - 1; i >= 0; i--)
            {
                if (animators[i].runtimeAnimatorController != null)
                {
                    if (animators[i].runtimeAnimatorController.animationClips.Length > 0)
                    {
                        string defaultAni = animators[i].runtimeAnimatorController.animationClips[0].name;
                        animators[i].Play(defaultAni, -1, 0f);
                    }
                }
            }
        }
    }

    private Transform PlayEffectAsync(string url, Transform parent, Vector3 position, Quaternion rotation, float duration, Action callback,int sortOrderIncrease = 1, Action loadedCallback = null)
    {
        //AsyncEffect根节点上面挂载RectTransform，其它节点上面挂的是Transform
        var particleTrans = SingletonMono<ObjectPoolManager>.Instance.Pop("GameObject", ROOT_NAME);
        // StopEffect later reads this RectTransform through the instance's parent to reset its
        // anchors.
        particleTrans.GetOrAddComponent<RectTransform>();
        var rootTrans = particleTrans.transform;
        // The root is reset under the parent (or at scene top level when null) at the world position,
        // and without a parent at the given rotation.
        rootTrans.SetParent(parent);
        rootTrans.position = position;
        rootTrans.localRotation = parent == null ? rotation : Quaternion.identity;
        rootTrans.localScale = Vector3.one;
        // A null asset spawns nothing and skips loadedCallback. A root destroyed during the load,
        // for example with its parent, makes the asset be ignored.
        Action<object, object> loadedCb = (asset, param) =>
        {
            if (asset == null)
            {
                return; 
            }
            if (!ObjectUtil.IsDestroy(rootTrans.gameObject))
            {
                // StopEffect hid the root while it was loading: it goes back to the pool unused.
                if (!rootTrans.gameObject.activeSelf)
                {
                    SingletonMono<ObjectPoolManager>.Instance.Push("GameObject", rootTrans.gameObject);
                    return;
                }
                // Every play instantiates a fresh copy. Only the root is pooled; the copy is
                // destroyed in EffectItem.StopEffect.
                Transform childTrans = GameObject.Instantiate(asset as GameObject).transform;
                // The root is passed as parent, so the copy always takes the parented branch and
                // sits at the root's local origin.
                PlayEffectImpl(childTrans, rootTrans, position, rotation, duration, callback);
                //设置UI特效为UI层,并设置层级
                if(url.StartsWith("Effects/UI2"))
                {
                    ObjectUtil.SetLayer(childTrans.gameObject, 8);
                    ObjectUtil.SetRendererLayer2(childTrans, sortOrderIncrease);
                }
                else if(url.StartsWith("Effects/UI"))
                {
                    ObjectUtil.SetLayer(childTrans.gameObject, 8);
                    ObjectUtil.SetRendererLayer(childTrans, sortOrderIncrease);
                }
                if (loadedCallback != null)
                {
                    loadedCallback();
                }
            }
        };
        // No custom parameter is needed, since the lambda captures everything it uses.
        ResourceManager.Instance.LoadAssetAsync(url, loadedCb, null);
        // Returned before the load completes, so callers can keep it for StopEffect.
        return rootTrans;
    }

    private void PlayEffectImpl(Transform particleTrans, Transform parent, Vector3 position, Quaternion rotation, float duration, Action callback)
    {
        if (particleTrans == null)
        {
            return;
        }
        // Strips the Instantiate suffix, so "Fire(Clone)" becomes "Fire".
        particleTrans.name = particleTrans.name.Replace("(Clone)",string.Empty);
        if (parent != null)
        {
            particleTrans.SetParent(parent, false);
            particleTrans.localPosition = Vector3.zero;
            particleTrans.localRotation = Quaternion.identity;
            particleTrans.localScale = Vector3.one;
        }
        else
        {
            // Without a parent, the instance sits under this manager at the given world position
            // and rotation.
            particleTrans.SetParent(transform, false);
            particleTrans.position = position;
            particleTrans.rotation = rotation;
            particleTrans.localScale = Vector3.one;
        }

        // Uses the prefab's own EffectItem if it has one; otherwise one is added.
        var item = particleTrans.GetOrAddComponent<EffectItem>();
        item.InitEffect(position, duration, parent != null, callback);
        item.PlayEffect();
    }

    /// <summary>
    /// Playback controller on each spawned effect instance. It owns the timer that recycles the
    /// root and destroys the instance.
    /// </summary>
    [LuaCallCSharp]
    [Hotfix]
    public class EffectItem : MonoBehaviour
    {
        private ParticleSystem[] particles;
        private Animator[] animators;
        private Animation[] animations;
        private Vector3 targetPos;
        private bool isAsChild;
        private bool loop;
        private float time;
        private Action callback; //结束回调

        /// <summary>
        /// Exactly -1 means loop, and any other duration is a recycle delay in seconds. The object
        /// is deactivated so PlayEffect's SetActive(true) restarts it. The component arrays,
        /// including inactive children, are gathered only on the first call.
        /// </summary>
        public void InitEffect(Vector3 pos, float duration = 0f, bool isAsChild = true, Action callback = null)
        {
            this.isAsChild = isAsChild;
            targetPos = pos;
            loop = duration == -1f;
            time = duration;
            this.callback = callback;
            gameObject.SetActive(false);
            if (particles == null)
            {
                particles = gameObject.GetComponentsInChildren<ParticleSystem>(true);
            }
            if (animators == null)
            {
                animators = gameObject.GetComponentsInChildren<Animator>(true);
            }
            if (animations == null)
            {
                animations = gameObject.GetComponentsInChildren<Animation>(true);
            }
        }

        public void PlayEffect()
        {
            gameObject.SetActive(true);
            if (particles != null)
            {
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].Play();
                }
            }

            if (animators != null && animators.Length > 0)
            {
                for (int i = animators.Length - 1; i >= 0; i--)
                {
                    if (animators[i].runtimeAnimatorController != null)
                    {
                        if (animators[i].runtimeAnimatorController.animationClips.Length > 0)
                        {
                            string defaultAni = animators[i].runtimeAnimatorController.animationClips[0].name;
                            animators[i].Play(defaultAni, -1, 0f);
                        }
                    }
                }
            }

            if (animations != null && animations.Length > 0)
            {
                for (int i = animations.Length - 1; i >= 0; i--)
                {
                    if (animations[i].clip != null)
                    {
                        animations[i].Play(animations[i].clip.name);
                    }
                }
            }

            // A detached effect is moved to targetPos on each play.
            if (!isAsChild)
            {
                transform.position = targetPos;
            }

            // Looping effects get no timer and end only through StopEffect.
            if (!loop)
            {
                StartCoroutine(DelayRecycle());
            }
        }

        /// <summary>
        /// Cancels a pending recycle first, so a manual stop never fires the completion callback.
        /// The parent must carry a RectTransform, as pooled roots do, and its anchors are centred
        /// before it goes back to the pool.
        /// </summary>
        public void StopEffect()
        {
            StopAllCoroutines();
            var rectTransform = transform.parent.GetComponent<RectTransform>();
            rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            SingletonMono<ObjectPoolManager>.Instance.Push("GameObject",transform.parent.gameObject);
            Destroy(gameObject);
        }

        /// <summary>
        /// The callback runs before recycling, so it still sees the effect in the scene.
        /// </summary>
        IEnumerator DelayRecycle()
        {
            yield return new WaitForSeconds(time);
            if (callback != null)
            {
                callback.Invoke();
            }
            StopEffect();
        }
    } 
}
