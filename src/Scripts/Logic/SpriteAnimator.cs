/*
 * Steps a SpriteRenderer through a SpriteAnimation's frames, one every speed seconds. At the end
 * it wraps to frame 0; when looping it invokes onEndAnim only if loopInvoke is set, and otherwise
 * it invokes the event once and disables itself.
 */
using UnityEngine;
using UnityEngine.Events;

public class SpriteAnimation : ScriptableObject {
	public Sprite[] frames;
}

public class SpriteAnimator : MonoBehaviour {

	public SpriteAnimation animation;
	
	public bool loop = true;
	public bool loopInvoke;
	
	public float speed = 1f;
	
	public UnityEvent onEndAnim;

	private int frame = 0;
	private SpriteRenderer m_Render;
	private float timer;

	void Start(){
		m_Render = GetComponent<SpriteRenderer>();
	}

	void Update () {
		timer += Time.deltaTime;
		// speed is seconds per frame, so larger values play slower: 0.1 gives ten frames a second.
		if(timer >= speed){
			timer = 0;
			frame++;
			if(frame == animation.frames.Length){
				frame = 0;
				if(loop){
					if(loopInvoke){
						onEndAnim.Invoke();
					}
				}else{
					onEndAnim.Invoke();
					this.enabled = false;
				}
			}
		}
		m_Render.sprite = animation.frames[frame];
	}
}
