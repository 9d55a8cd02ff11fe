/*
 * Base for components on a SkeletonUtilityBone that register with the nearest parent
 * SkeletonUtility while enabled and unregister when disabled; subclasses put their per-update work
 * in DoUpdate.
 */
using UnityEngine;

namespace Spine.Unity
{
    [RequireComponent(typeof(SkeletonUtilityBone))]
    [ExecuteInEditMode]
    public abstract class SkeletonUtilityConstraint : MonoBehaviour
    {
        protected SkeletonUtilityBone utilBone;
        protected SkeletonUtility skeletonUtility;

        protected virtual void OnEnable()
        {
            // RequireComponent keeps a SkeletonUtilityBone on this object, so this lookup has one
            // to find.
            this.utilBone = base.GetComponent<SkeletonUtilityBone>();
            // Found by searching this object and its parents; the reference is kept so OnDisable
            // unregisters from the same instance it registered with.
            this.skeletonUtility = base.transform.GetComponentInParent<SkeletonUtility>();
            this.skeletonUtility.RegisterConstraint(this);
        }

        protected virtual void OnDisable()
        {
            this.skeletonUtility.UnregisterConstraint(this);
        }

        public abstract void DoUpdate();
    }
}
