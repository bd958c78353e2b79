/*
 * Builds a grid dungeon from text rows and moves a first-person camera through it one cell at a
 * time. Start instantiates a prefab per character and places the camera at S. Update reads buttons
 * to step or turn relative to pdir, then checks the target cell: floor moves, a coffin opens, a
 * monster loads the reveal scene, and anything else blocks. Move animates each step or turn, and
 * the moving flag stops input until it ends.
 */
using UnityEngine;
using System.Collections;

public class InGame : MonoBehaviour {
	/*
     . - Floor
     # - Wall
    */
	int px,py,pdir;
	public AudioClip sfx_bed;
	public AudioClip sfx_monster;
	/// <summary>
	/// Holds the tile or sprite built for each cell, so an opened coffin can be destroyed and
	/// replaced.
	/// </summary>
	GameObject[,] objectgrid;

	public GameObject wallprefab;
	public GameObject floorprefab;
	public GameObject coffinprefab;
	public GameObject opencoffinprefab;
	public GameObject monsterprefab;

	public GameObject playercam;

	public GameObject level;

	bool moving;

	/// <summary>
	/// Row index becomes x and column index becomes z. Letters: c coffin, m monster, S start.
	/// Update rewrites rows at runtime: S becomes floor and an opened coffin becomes o, which no
	/// case matches, so it then blocks.
	/// </summary>
	string[] grid={
		"                                          ", 
		"  ##########                              ", 
		"  #...m....#                              ", 
		"  #........#                              ",
		"  #........#                              ",
		"  ####.#####                              ",
		"  #......#                                ",
		"  #......#                                ",
		"  #......#                                ",
		"  #......#                                ",
		"  #####.##                                ",
		"     #...#                                ",
		"     #...#                                ",
		"     ##.#######                           ",
		"      #.......#                           ",
		"      #.#...#.#                           ",
		"      #########                           ",
		"      #.......#######                     ",
		"      #.S...........#                     ",
		"      #.......#####.#                     ",
		"      #############.####                  ",
		"               #.......#                  ",
		"               #.#...#.#                  ",
		"               #.......#                  ",
		"               #.#...#.#                  ",
		"               #.......#                  ",
		"               #..#.#..#       ###########",
		"               #.......#       #.........#",
		"               ####.########   #.........#",
		"                  #........#####.........#",
		"                  ####.cc...........m....#",
		"                     ###########.........#",
		"                               #.........#",
		"                               #.........#",
		"                               ###########"};

	public float stepheight=0.1f;
	public float movelength=0.2f;

	// Use this for initialization
	void Start () {
		objectgrid=new GameObject[grid.Length,grid[0].Length];

		for(int i=0;i<grid.Length;i++){
			for(int j =0;j< grid[i].Length;j++)
			{
				switch(grid[i][j])
				{
				case ' ':
					break;
				case '#':
				{
					GameObject bf=(GameObject)Instantiate(wallprefab);
					bf.transform.parent=level.transform;
					bf.transform.localPosition=new Vector3(i,0,j);
					objectgrid[i,j]=bf;
				}
					break;
				case '.':
				{
					GameObject bf=(GameObject)Instantiate(floorprefab);
					bf.transform.parent=level.transform;
					bf.transform.localPosition=new Vector3(i,-0.5f,j);
					// Random.Range with ints excludes 4, so each tile gets one of four quarter
					// turns.
					bf.transform.localRotation = Quaternion.Euler(90, 90*Random.Range(0,4), 0);
					objectgrid[i,j]=bf;
				}
					break;
				case 'c':
				{
					GameObject bf=(GameObject)Instantiate(coffinprefab);
					bf.transform.parent=level.transform;
					bf.transform.localPosition=new Vector3(i,-0.5f,j);
					bf.transform.localRotation = Quaternion.Euler(90, 90*Random.Range(0,4), 0);
					bf.GetComponent<Billboard>().cam=playercam.camera;
					objectgrid[i,j]=bf;

					// This floor is not stored in objectgrid, so it remains when the coffin sprite
					// is destroyed.
					GameObject bf2=(GameObject)Instantiate(floorprefab);
					bf2.transform.parent=level.transform;
					bf2.transform.localPosition=new Vector3(i,-0.5f,j);
				}
					break;
				case 'm':
				{
					GameObject bf=(GameObject)Instantiate(monsterprefab);
					bf.transform.parent=level.transform;
					bf.transform.localPosition=new Vector3(i,-0.5f,j);
					bf.transform.localRotation = Quaternion.Euler(90, 90*Random.Range(0,4), 0);
					bf.GetComponent<Billboard>().cam=playercam.camera;
					objectgrid[i,j]=bf;

					
					GameObject bf2=(GameObject)Instantiate(floorprefab);
					bf2.transform.parent=level.transform;
					bf2.transform.localPosition=new Vector3(i,-0.5f,j);
				}
					break;
				case 'S':
				{
					GameObject bf=(GameObject)Instantiate(floorprefab);
					bf.transform.parent=level.transform;
					bf.transform.localPosition=new Vector3(i,-0.5f,j);
					playercam.transform.localPosition=new Vector3(i,0,j);
					px=i;
					py=j;

					// Marking the start cell as floor lets Update treat it as walkable.
					var v=grid[i].ToCharArray();
					v[j]='.';
					grid[i]=new string(v);
				}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Position eases in by c squared while rotation moves linearly, and a hop peaks at stepheight
	/// halfway. At c 0.5 the camera is 25% of the way and stepheight up; at c 0.25, 6.25% and half
	/// that height.
	/// </summary>
	public IEnumerator Move()
	{
		moving=true;

		var op=playercam.transform.localPosition;
		var orot=playercam.transform.localRotation;
		var np=new Vector3(px,0,py);
		var nrot=Quaternion.identity;
		switch(pdir)
		{
		case 0:
			nrot=Quaternion.LookRotation(Vector3.forward);
			break;
		case 1:
			nrot=Quaternion.LookRotation(Vector3.back);
			break;
		case 2:
			nrot=Quaternion.LookRotation(Vector3.left);
			break;
		case 3:
			nrot=Quaternion.LookRotation(Vector3.right);
			break;
		}


		var timer=0.0f;
		while(timer<movelength)
		{
			timer+=Time.deltaTime;
			var c=timer/movelength;
			var cp=Vector3.Lerp(op,np,c*c);
			if(c<0.5f)
			{
				cp+=Vector3.up*stepheight*c*2;
			}
			else
			{
				cp+=Vector3.up*stepheight*(1-c)*2;
			}
			var crot=Quaternion.Lerp(orot,nrot,c);
			playercam.transform.localPosition=cp;
			playercam.transform.localRotation=crot;
			yield return 0;
		}

		// Snapping to the exact target cancels whatever overshoot the last frame left.
		playercam.transform.localPosition=np;
		playercam.transform.localRotation=nrot;
		moving=false;

		yield break;
	}
	void SetPos()
	{
		StartCoroutine("Move");
	}

	// Update is called once per frame
	void Update () {
		// Input waits until the running step or turn finishes.
		if(moving)return;

		bool inputflag=false;
		int dx=0;
		int dy=0;

		// pdir 0 faces +z, 1 faces -z, 2 faces -x and 3 faces +x, so forward adds that direction.
		if(Input.GetButton("up"))
		{
			switch(pdir)
			{
			case 0:
				dy=1;
				inputflag=true;
				break;
			case 1:
				dy=-1;
				inputflag=true;
				break;
			case 2:
				dx=-1;
				inputflag=true;
				break;
			case 3:
				dx=1;
				inputflag=true;
				break;
			}
		}
		else if(Input.GetButton("down"))
		{
			switch(pdir)
			{
			case 0:
				dy=-1;
				inputflag=true;
				break;
			case 1:
				dy=1;
				inputflag=true;
				break;
			case 2:
				dx=1;
				inputflag=true;
				break;
			case 3:
				dx=-1;
				inputflag=true;
				break;
			}
		}
		else if(Input.GetButton("left"))
		{
			// Turning changes only pdir; dx and dy stay 0, so the floor case below runs Move to
			// rotate in place.
			switch(pdir)
			{
			case 0:
				pdir=2;
				inputflag=true;
				break;
			case 1:
				pdir=3;
				inputflag=true;
				break;
			case 2:
				pdir=1;
				inputflag=true;
				break;
			case 3:
				pdir=0;
				inputflag=true;
				break;
			}
		}
		else if(Input.GetButton("right"))
		{
			switch(pdir)
			{
			case 0:
				pdir=3;
				inputflag=true;
				break;
			case 1:
				pdir=2;
				inputflag=true;
				break;
			case 2:
				pdir=0;
				inputflag=true;
				break;
			case 3:
				pdir=1;
				inputflag=true;
				break;
			}
		}

		int x=px+dx,y=py+dy;
		// With no input dx and dy are 0, so the current cell, always floor, is checked and nothing
		// moves.
		switch(grid[px+dx][py+dy])
		{
		case'.':
			
			px+=dx;
			py+=dy;
			if(inputflag)SetPos();

			// Looks one more cell ahead in the same direction to warn that a monster is next.
			if(grid[px+dx][py+dy]=='m')
			{
				AudioSource.PlayClipAtPoint(sfx_monster, Vector3.zero);
			}
			break;
		// Bumping a coffin leaves the player in place, shakes the camera and swaps in an open
		// coffin.
		case 'c':
			iTween.ShakePosition(Camera.main.gameObject,Vector3.one*0.1f,0.3f);
			Destroy(objectgrid[x,y]);
			AudioSource.PlayClipAtPoint(sfx_bed, Vector3.zero);
			{
				GameObject bf=(GameObject)Instantiate(opencoffinprefab);
				bf.transform.parent=level.transform;
				bf.transform.localPosition=new Vector3(x,-0.5f,y);
				bf.transform.localRotation = Quaternion.Euler(90, 90*Random.Range(0,4), 0);
				bf.GetComponent<Billboard>().cam=playercam.camera;
				objectgrid[x,y]=bf;
				
				var vl=grid[x].ToCharArray();
				vl[y]='o';
				grid[x]=new string(vl);
			}
			break;
		case 'm':

			Application.LoadLevel("revealscene");
			break;
		}
	}
}
