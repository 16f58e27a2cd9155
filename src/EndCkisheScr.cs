/*
 * Drives an ending sequence: holding the left mouse button walks the hero right at a fixed speed.
 * Once the hero is past x 1 and below y -4, it shows pe and fades both sprites in as x climbs from
 * 4 to 14. Past 14 it starts this object's animation after one second and widens the camera, once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndCkisheScr : MonoBehaviour
{
	private float alp;

	public GameObject camf;

	public SpriteRenderer sr1;

	public SpriteRenderer sr2;

	private bool animStarted;

	public GameObject pe;

	private bool flag;

	private float speed = 5f;

	private Color clr = new Color(1f, 1f, 1f, 0f);

	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.flag = true;
			HeroScr.instance.setXSpeed(this.speed, true);
		}
		if (Input.GetMouseButtonUp(0))
		{
			this.flag = false;
			HeroScr.instance.setXSpeed(0f, true);
		}
		if (HeroScr.instance.getX() > 1f && HeroScr.instance.getY() < -4f)
		{
			if (!this.pe.activeSelf)
			{
				this.pe.SetActive(true);
			}
			if (HeroScr.instance.getX() > 4f)
			{
				// Example: at x 4 alp is 1 and alpha 0; at x 9 alp is 0.5 and alpha 0.5; at x 14
				// alp is 0 and alpha 1.
				this.alp = (14f - HeroScr.instance.getX()) / 10f;
				this.clr.a = 1f - this.alp;
				this.sr1.color = this.clr;
				this.sr2.color = this.clr;
				// Past x 14 alp turns negative; animStarted keeps the animation and zoom from
				// starting more than once.
				if (this.alp < 0f && !this.animStarted)
				{
					base.Invoke("startAnim", 1f);
					Camera.main.GetComponent<CameraScr>().setSize(10f);
					this.animStarted = true;
				}
			}
		}
	}

	public void loadLevel()
	{
		MyConst.nowLevel = 32;
		SceneManager.LoadScene(3);
	}

	private void startAnim()
	{
		this.camf.GetComponent<CameraFilterPack_Glow_Glow>().enabled = false;
		base.GetComponent<Animation>().Play();
	}

	public void changeMusic()
	{
		setMusicOLevelScr.instance.setMusic(1);
	}
}
