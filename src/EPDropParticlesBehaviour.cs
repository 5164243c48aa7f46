/*
 * Waits a short delay, then spawns a trail prefab at this object's position and tweens it onto the
 * frenzy bar shown by the UI camera. When the tween finishes it tells the UI manager and destroys
 * the trail. Init starts the coroutine.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;


public class EPDropParticlesBehaviour : MonoBehaviour{
    
    public GameObject epTrialPrefab;
    public GameObject debugDestinationObject;                     

    public float flyUpParticleDuration = 0.25f;
    public float flyToFrenzyBarParticleDuration = 0.9f;

    public void Init(){
        StartCoroutine(AnimateEpTrailPrefab());
    }

    public IEnumerator AnimateEpTrailPrefab(){

        if (epTrialPrefab == null)
            yield break;

        // The trail appears only after flyUpParticleDuration seconds.
        yield return new WaitForSeconds(flyUpParticleDuration);
        var epTrailPrefab = InstantiatePrefab(epTrialPrefab, MissionController.instance.particlesContainer, this.transform.position);

        // If there is no frenzy bar, the trail is spawned but not tweened, so it stays where it
        // was created.
        if (UIManager.instance.arenaEventStuff != null && UIManager.instance.arenaEventStuff.frenzyBarContainer != null)
        {

            // The bar's UI-camera position goes through viewport coordinates into the minigame
            // camera's world, so the trail ends up visually on top of the bar.
            var frenzyBarPosition = UIManager.instance.mainCamera.WorldToViewportPoint(UIManager.instance.arenaEventStuff.frenzyBarContainer.transform.position);
            var destinationPosition = Director.instance.miniGameCamera.ViewportToWorldPoint(frenzyBarPosition);
            FlyToDestination(epTrailPrefab.transform, destinationPosition); //Frenzy bar position
        }
    }



    void FlyToDestination(Transform transformToFly, Vector3 destinationPosition)
    {
        // EaseInExpo starts slowly and then speeds up sharply toward the bar. The completion
        // callback owns the trail's destruction.
        HOTween.To(transformToFly, flyToFrenzyBarParticleDuration, new TweenParms().Prop("position",destinationPosition ).Ease(EaseType.EaseInExpo).OnComplete(()=>{

            //Call ui manager
            UIManager.instance.ShowEPRecievedAnim();
            //Destroy particle itself
            Destroy(transformToFly.gameObject);
        }));
    }

    GameObject InstantiatePrefab(GameObject prefab, Transform parent, Vector3 _position)
    {
        GameObject instance = Instantiate(prefab) as GameObject;
        // Unity keeps the world position when the parent is set. Position is then set in world
        // space, and rotation and scale are reset relative to the parent.
        instance.transform.parent   = parent;
        instance.transform.position = _position;
        instance.transform.localRotation = Quaternion.identity;
        instance.transform.localScale = Vector3.one;
        return instance;
    }
	
}
