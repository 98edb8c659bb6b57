/*
 * Shows and hides a letter's character model as its image target is found and lost. A change from
 * not found to found starts ArOn, which hides the NOOmanager prompt and calls True. True loads or
 * re-enables the child named by this object's first character and starts its textures and a
 * delayed sound; ArOn then sets letter-specific lighting. A loss stops ArOn, sets lost-target
 * lighting for D, V, S and P, then calls False, whose DelayFalse coroutine unloads textures and
 * hides the child shortly after. While IsActive holds, Update keeps the target and child unrotated
 * and marks the game running.
 */
using UnityEngine;
using System.Collections;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the ITrackableEventHandler interface.
    ///
    /// Changes made to this file could be overwritten when upgrading the Vuforia version.
    /// When implementing custom event handler behavior, consider inheriting from this class instead.
    /// </summary>
    public class DefaultTrackableEventHandler : MonoBehaviour,
    ITrackableEventHandler
    {
        /// <summary>
        /// Set in Start from this object's TrackableBehaviour; without one, this handler is never
        /// registered for events.
        /// </summary>
        private TrackableBehaviour mTrackableBehaviour;
        
        /// <summary>
        /// Rotate_Animal on the first direct child of Child tagged Animal. Its object is the one
        /// TextureManager loads onto and unloads from.
        /// </summary>
        public Rotate_Animal ResetRoatate;

        /// <summary>
        /// Last values passed to SetLight and SetSingleLight; they are written only just before
        /// those calls.
        /// </summary>
        private float IntensityValue;
        private float Single_Light;

        /// <summary>
        /// The character model. True instantiates it from Resources if unassigned, and later calls
        /// only re-enable it.
        /// </summary>
        public GameObject Child;

        /// <summary>
        /// Texture key passed with the Rotate_Animal object to TextureManager.LoadTex in True.
        /// </summary>
        public string TextureName;

        /// <summary>
        /// Set by True and cleared by ForceStop and DelayFalse; Update and DelaySound read it.
        /// </summary>
        public bool IsActive;


        #region UNTIY_MONOBEHAVIOUR_METHODS


        void Awake()
        {
        }


        /// <summary>
        /// Stopping all coroutines also ends a pending DelayFalse, which then leaves IsActive and
        /// iSGameRunning as they were.
        /// </summary>
        void OnDisable()
        {
            //서브 코루틴 모두 stop
            StopAllCoroutines();
        }

        void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            if (mTrackableBehaviour)
            {
                // After registering, the TrackableBehaviour calls OnTrackableStateChanged here on
                // each status change.
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }
        }

        void Update()
        {
            // Only the handler whose character is shown sets iSGameRunning every frame; it is
            // cleared when a target is lost or a menu hides it, so other handlers leave it alone.
            if (!IsActive)
            {
                if (Child != null)
                {
                    Child.SetActive(false);
                }
            }
            else
            {
                if (Child != null && Child.activeSelf)
                    GameManager.Instance.iSGameRunning = true;
                // World rotation of this object and Child is forced to identity on every active
                // frame, discarding any rotation picked up since the last frame.
                transform.rotation = Quaternion.identity;
                if (Child != null)
                    Child.transform.rotation = Quaternion.identity;
            }
        }

        /// <summary>
        /// Hides the character at once, without False's delays. It unloads textures, stops audio,
        /// hides Child and clears both flags; a pending DelaySound then sees IsActive false and
        /// skips the sound.
        /// </summary>
        public void ForceStop()
        {
            if (ResetRoatate != null)
            {
                TextureManager.Instance.UnLoadTex(ResetRoatate.gameObject);
            }

            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.AudioStop();
            }

            if (Child != null)
            {
                Child.SetActive(false);
            }

            IsActive = false;
            GameManager.Instance.iSGameRunning = false;
        }

		/// <summary>
		/// Logs the screen under the first character of this object's name, then builds Child from
		/// the Resources prefab with that one-character name, or re-enables it. For an object named
		/// Dog_target the prefab loaded is D.
		/// </summary>
		public void True ()
		{
			GoogleAnalytics.instance.LogScreen(this.name.Substring(0,1));
			Debug.Log ("True : " +this.name.Substring(0,1));

            IsActive = true;

            if (Child == null)
            {
                GameObject childPrefab = (GameObject)Resources.Load(this.name.Substring(0, 1));

                Child = (GameObject)Instantiate(childPrefab);
                // The clone is named after its prefab, so the letter checks on Child.name hold.
                Child.name = childPrefab.name;
                Child.transform.parent = transform;
                // Copying the prefab's local scale and position after parenting keeps them
                // relative to this target.
                Child.transform.localScale = childPrefab.transform.localScale;
                Child.transform.localPosition = childPrefab.transform.localPosition;
                //Animal 오브젝트의 loading
                for (int i = 0; i < this.Child.transform.childCount; i++)
                {
                    // Only direct children are checked, and the first tagged Animal is taken.
                    if (this.Child.transform.GetChild(i).tag.Equals("Animal"))
                    {
                        ResetRoatate = this.Child.transform.GetChild(i).GetComponent<Rotate_Animal>();
                        break;
                    }
                }
            }
            else
            {
                Child.SetActive(true);
            }
            // Reached for both a new and a re-enabled Child, so every activation restarts from
            // Initial and reloads textures.
            ResetRoatate.Initial();
            TextureManager.Instance.LoadTex(ResetRoatate.gameObject, TextureName);
            StartCoroutine("DelaySound");
        }

        /// <summary>
        /// If IsActive is cleared within the 1.5 seconds, no sound is played.
        /// </summary>
        IEnumerator DelaySound()
        {
            yield return new WaitForSeconds(1.5f);
            if (IsActive) PlayAudio();
        }


        /// <summary>
        /// Stops audio immediately and leaves the rest to DelayFalse. If either call throws a
        /// UnityException, only Child is hidden and both flags keep their values.
        /// </summary>
        public void False ()
		{
			try{
				Debug.Log ("False : " +this.name.Substring(0,1));

				AudioManager.Instance.AudioStop();

				StartCoroutine("DelayFalse");

			}catch(UnityException){
				
				if (Child != null) {
						Child.SetActive (false);
				}
			}
			  
		}

		/// <summary>
		/// Textures are unloaded 0.1 seconds after the loss. The flags are cleared and Child hidden
		/// only at the end of that frame.
		/// </summary>
		IEnumerator DelayFalse(){

            yield return new WaitForSeconds(0.1f);
            
            TextureManager.Instance.UnLoadTex(ResetRoatate.gameObject);

            yield return new WaitForEndOfFrame();
			IsActive = false;
            GameManager.Instance.iSGameRunning = false;

            if (Child != null)
            {
                Child.SetActive(false);
            }
		}

        public void PlayAudio()
        {
            // The whole Child is passed to AudioLoad.
            AudioManager.Instance.AudioLoad(Child);
        }
		
		#endregion // UNTIY_MONOBEHAVIOUR_METHODS
		
		
		#region PUBLIC_METHODS
		
		/// <summary>
		/// Implementation of the ITrackableEventHandler function called when the
		/// tracking state changes.
		/// </summary>
		public void OnTrackableStateChanged(
			TrackableBehaviour.Status previousStatus,
			TrackableBehaviour.Status newStatus)
		{
            // While the UI is open, any tracking change only silences and hides the character, and
            // clears iSGameRunning. IsActive is left as it was.
            if (GameManager.Instance.IsUIOn)
            {
                GameManager.Instance.iSGameRunning = false;
                if (AudioManager.Instance != null)
                {
                    AudioManager.Instance.AudioStop();
                }

                if (Child != null)
                {
                    Child.SetActive(false);
                }
                
                return;
            }

            // Detected, tracked and extended-tracked all count as found. Only a change from not
            // found starts ArOn; a change between them keeps the target as it is shown.
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
				newStatus == TrackableBehaviour.Status.TRACKED ||
				newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) 
			{
                if (previousStatus == TrackableBehaviour.Status.DETECTED ||
                    previousStatus == TrackableBehaviour.Status.TRACKED ||
                    previousStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
                    return;
                // Set now, 0.1 seconds before ArOn shows the character.
                GameManager.Instance.iSGameRunning = true;
                StartCoroutine("ArOn");
				
			} 
			else 
			{
                GameManager.Instance.iSGameRunning = false;
                // A target lost before ArOn has shown it is not shown afterwards.
                StopCoroutine("ArOn");
                // Without a child or Rotate_Animal the lost branch ends here, skipping lighting,
                // False and InvokeNoo.
                if (Child == null || ResetRoatate == null)
                    return;
                // All four letters get the same lost-target lighting, 0.1 and 0.27; any other
                // letter leaves the lights unchanged.
                if (Child.name == "D")
                {
                    IntensityValue = 0.1f;
                    Single_Light = 0.27f;
                    lightmamager.Instance.SetLight(IntensityValue);
                    lightmamager.Instance.SetSingleLight(Single_Light);
                }
                if (Child.name == "V")
                {
                    IntensityValue = 0.1f;
                    Single_Light = 0.27f;
                    lightmamager.Instance.SetLight(IntensityValue);
                    lightmamager.Instance.SetSingleLight(Single_Light);
                }
                if (Child.name == "S")
                {
                    IntensityValue = 0.1f;
                    Single_Light = 0.27f;
                    lightmamager.Instance.SetLight(IntensityValue);
                    lightmamager.Instance.SetSingleLight(Single_Light);
                }
                if (Child.name == "P")
                {
                    IntensityValue = 0.1f;
                    Single_Light = 0.27f;
                    lightmamager.Instance.SetLight(IntensityValue);
                    lightmamager.Instance.SetSingleLight(Single_Light);
                }
                // False starts the delayed hide, then the empty OnTrackingLost hook runs, then
                // NOOmanager.InvokeNoo.
                False();
                OnTrackingLost();
                NOOmanager.instance.InvokeNoo();
			}
		}
		
		#endregion // PUBLIC_METHODS
		
		
		
		#region PRIVATE_METHODS

        /// <summary>
        /// Hides the NOOmanager prompt, waits 0.1 seconds, shows the character through True, and
        /// waits 0.1 seconds more before lighting. Found lighting per letter is D 0.1 and 0.6, V
        /// 0.1 and 0.19, S 0.08 and 0.23, and P 0.09 and 0.27.
        /// </summary>
        IEnumerator ArOn()
        {
            
            NOOmanager.instance.hideNoo();
            yield return new WaitForSeconds(0.1f);
            True();
            yield return new WaitForSeconds(0.1f);
            if (Child.name == "D")
            {
                IntensityValue = 0.1f ;
                Single_Light = 0.6f;
                lightmamager.Instance.SetLight(IntensityValue);
                lightmamager.Instance.SetSingleLight(Single_Light);
            }

            if (Child.name == "V")
            {
                IntensityValue = 0.1f;
                Single_Light = 0.19f;
                lightmamager.Instance.SetLight(IntensityValue);
                lightmamager.Instance.SetSingleLight(Single_Light);
            }

            if (Child.name == "S")
            {
                IntensityValue = 0.08f;
                Single_Light = 0.23f;
                lightmamager.Instance.SetLight(IntensityValue);
                lightmamager.Instance.SetSingleLight(Single_Light);
            }
            if (Child.name == "P")
            {
                IntensityValue = 0.09f;
                Single_Light = 0.27f;
                lightmamager.Instance.SetLight(IntensityValue);
                lightmamager.Instance.SetSingleLight(Single_Light);
            }

            OnTrackingFound();
        }
		
		/// <summary>
		/// Empty hooks: ArOn ends with OnTrackingFound, and the lost branch calls OnTrackingLost.
		/// </summary>
		private void OnTrackingFound()
		{
		}
		
		
		private void OnTrackingLost()
		{
		}

        #endregion // PRIVATE_METHODS
		
	}
}
