using UnityEngine;

public class tutorial : MonoBehaviour {
	public tile_t[] tiles;

	private Vector3[,] grid_vectors;
	private int[,] grid;
	private int[,] new_grid;

	public Sprite tex_tile_a;
	public Sprite tex_tile_b;
	public Sprite tex_tile_c;

	public sound_effect mix_sound;
	public sound_effect match_sound;

	public bool swipe;
	public bool wait;

	public bool touched;

	public bool still_moving;

	public Vector2 touch_down;
	public float move_threshold;

	private pause_button pause_handler;

	public Color red;
	public Color yellow;
	public Color blue;
	public Color green;
	public Color orange;
	public Color purple;
	public Color dark_orange;
	public Color light_orange;
	public Color pink;
	public Color violet;
	public Color lime_green;
	public Color dark_green;
	public Color brown;

	// Use this for initialization
	void Start () {
		initColors();
		initVectorGrid();

		pause_handler = GameObject.Find("m_pause").GetComponent<pause_button>();

		mix_sound = GameObject.Find("mix_sound").GetComponent<sound_effect>();
		match_sound = GameObject.Find("match_sound").GetComponent<sound_effect>();
		tex_tile_a = Resources.Load<Sprite>("tile");
		tex_tile_b = Resources.Load<Sprite>("tile b");
		tex_tile_c = Resources.Load<Sprite>("tile c");

		//Custom height of where you have to touch the screen to move it
		move_threshold = Screen.height / 12f;

		GameObject[] objs = GameObject.FindGameObjectsWithTag("tile");
		tiles = new tile_t[25];
		for (int i = 0; i < objs.Length; i++) {
			tiles[i] = objs[i].GetComponent<tile_t>();
		}

		//Add in the two starting tiles
		addTile();
		addTile();

		grid = new_grid;
		new_grid = new int[5,5];
		for (int row = 0; row < 5; row++) {
			for (int col = 0; col < 5; col++) {
				new_grid[row,col] = -1;
			}
		}

	}

	// Update is called once per frame
	void Update () {
		//Keyboard input for PC
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || 
		Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer) {
			if (!swipe && !wait) {
				if (Input.GetKeyDown(KeyCode.UpArrow)) {
					moveUp();
				} else if (Input.GetKeyDown(KeyCode.DownArrow)) {
					moveDown();
				} else if (Input.GetKeyDown(KeyCode.LeftArrow)) {
					moveLeft();
				} else if (Input.GetKeyDown(KeyCode.RightArrow)) {
					moveRight();
				}
			}
		}

		//Touch input for mobile
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (!swipe && !wait) {
				if (Input.touchCount > 0 && !touched) {
					Vector2 touch_position = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);

					if (Input.GetTouch(0).phase == TouchPhase.Began) {
						touch_down = touch_position;
					} else if (Input.GetTouch(0).phase == TouchPhase.Moved) {
						float delta_x = touch_down.x - touch_position.x;
						float delta_y = touch_down.y - touch_position.y;

						if (Mathf.Abs(delta_x) > Mathf.Abs(delta_y)) {
							if (delta_x > 0) {
								if (touch_position.x < (touch_down.x - move_threshold)) {
									touched = true;
									moveLeft();
								}
							} else {
								if (touch_position.x > (touch_down.x + move_threshold)) {
									touched = true;
									moveRight();
								}
							}   
						} else {
							if (delta_y > 0) {
								if (touch_position.y < (touch_down.y - move_threshold)) {
									touched = true;
									moveDown();
								}
							} else {
								if (touch_position.y > (touch_down.y + move_threshold)) {
									touched = true;
									moveUp();
								}
							}   
						}
					} else if (Input.GetTouch(0).phase == TouchPhase.Ended) {
						//Nothing
					}
				} else if (Input.touchCount == 0) {
					touched = false;
				}
			}
		}

		if (swipe) {
			wait = false;
			still_moving = false;
			for (int i = 0; i < 25; i++) {
				if (tiles[i].moving) {
					still_moving = true;
				}

				if (tiles[i].mixed || tiles[i].matched || tiles[i].must_disable) {
					wait = true;
				}

				if (still_moving && wait) {
					i = 25;
				}
			}

			if (!still_moving && !wait) {
				addTile();

				swipe = false;

				grid = new_grid;
				new_grid = new int[5,5];
				for (int row = 0; row < 5; row++) {
					for (int col = 0; col < 5; col++) {
						new_grid[row,col] = -1;
					}
				}

				for (int i = 0; i < 25; i++) {
					tiles[i].updateTile();
				}

				for (int row = 0; row < 5; row++) {
					string grid_row = "| " + grid[0,row] + " | " + grid[1,row] + " | " + grid[2,row] + " | " + grid[3,row] + " | " + grid[4,row] + " |";
					Debug.Log(grid_row);
				}

				for (int i = 0; i < 25; i++) {
					if (tiles[i].in_use) {
						updateTexture(i);
					}
				}
			}
		}
	}

	private void addTile () {
		bool placed = false;
		int i = 0;

		//Take a look at all of our tiles until one is placed
		while (!placed) {
			//If every tile is in use, the board is full
			if (i >= 25) {
				placed = true;
				Application.LoadLevel("menu");
			} else if (!tiles[i].in_use) {
				//Find an empty grid position
				Vector2 grid_position = getRandomPosition();
				tiles[i].setColor(getColor(randomColor()));
				tiles[i].setPosition(grid_vectors[(int)grid_position.x,(int)grid_position.y]);
				tiles[i].in_use = true;
				updateTexture(i);

				tiles[i].scaleIn();

				//Set the position grid
				new_grid[(int)grid_position.x,(int)grid_position.y] = i;
				placed = true;
			}
			i++;
		}
	}

	private Vector2 getRandomPosition () {
		int iter = 0;
		Vector2[] empty_positions = new Vector2[25];

		//go look for a grid position that equals -1
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if (new_grid[i,j] == -1) {
					empty_positions[iter] = new Vector2(i,j);
					iter++;
				}
			}
		}

		Vector2 ret_vec = empty_positions[UnityEngine.Random.Range(0, iter)];

		return ret_vec;
	}

	//Returns a string representing a color based on probabilities
	private string randomColor () {
		int num = UnityEngine.Random.Range(0,3);
		switch (num) {
			case (0): return "red";
			case (1): return "yellow";
			case (2): return "blue";
			default: return "error";
		}
	}

	//Returns a Color struct that regiesters a string
	private Color getColor (string color_string) {
		switch (color_string) {
			//Base colors
			case ("red"): return red;
			case ("yellow"): return yellow;
			case ("blue"): return blue;

			//Secondary colors
			case ("green"): return green;
			case ("orange"): return orange;
			case ("purple"): return purple;

			//Tertiary colorrs
			case ("dark_orange"): return dark_orange;
			case ("light_orange"): return light_orange;
			case ("pink"): return pink;
			case ("violet"): return violet;
			case ("lime_green"): return lime_green;
			case ("dark_green"): return dark_green;
			case ("brown"): return brown;

			default: return new Color(1f,1f,1f);
		}
	}

	private void initColors () {
		red = new Color(1f,0f,0f);
		yellow = new Color(1f,1f,0f);
		blue = new Color(0f,0f,1f);
		green = new Color(0.1f,1f,0.1f);
		orange = new Color(1f,0.6f,0f);
		purple = new Color(0.8f,0f,1f);

		dark_orange = new Color(1f,0.45f,0f);
		light_orange = new Color(1f,0.85f,0.1f);
		pink = new Color(1f,0f,0.8f);
		violet = new Color(0.6f,0f,1f);
		lime_green = new Color(0.7f,1f,0f);
		dark_green = new Color(0.1f,0.8f,0.4f);
		brown = new Color(0.8f,0.5f,0.2f);
	}

	private void initVectorGrid () {
		//Vector base array
		grid_vectors = new Vector3[5,5];

		//Tile int grid array
		grid = new int[5,5];

		//Tile int grid array
		new_grid = new int[5,5];

		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				grid_vectors[i,j] = new Vector3(-2.0f + (1.0f * i), 0.5f - (1.0f * j), -1.0f);
				grid[i,j] = -1;
				new_grid[i,j] = -1;
			}
		}
	}

	private bool testMatch (int tile1, int tile2) {
		string color1 = tiles[tile1].getColor();
		string color2 = tiles[tile2].getColor();

		//Can't match a tile that was going ot mix
		if (tiles[tile1].mixed || tiles[tile2].mixed) {
			return false;
		}

		if (color1 == color2) {
			tiles[tile1].matched = true;
			tiles[tile1].must_disable = true;
			tiles[tile2].matched = true;
			tiles[tile2].must_disable = true;

			tiles[tile2].moving = true;

			Debug.Log("Matched tile " + tile1 + " (" + tiles[tile1].getColor() + ") and tile " + tile2 + " (" + tiles[tile2].getColor() + ")");

			return true;
		}

		return false;
	}

	private bool checkFlipped (int tile1) {
		string tile1_color = tiles[tile1].getColor();
		
		if (tile1_color != "red" && tile1_color != "blue" && tile1_color != "yellow") {
			return true;
		}
		
		return false;
	}

	private bool testMix (int tile1, int tile2) {
		//Can't mix a tile that was already mixed
		if (tiles[tile1].mixed || tiles[tile2].mixed) {
			return false;
		}

		string tile1_color = tiles[tile1].getColor();
		string tile2_color = tiles[tile2].getColor();
		bool flipped = false;

		//Can't mix a non-primary color
		if (tile1_color != "red" && tile2_color != "red" && tile1_color != "yellow" && tile2_color != "yellow" && tile1_color != "blue" && tile2_color != "blue") {
			return false;
		}

		if (checkFlipped(tile1)) {
			string temp = tile1_color;
			tile1_color = tile2_color;
			tile2_color = temp;
			flipped = true;
		}

		Color new_color = new Color(1f,1f,1f);

		switch (tile1_color) {
			case ("red"):
				switch (tile2_color) {
					case ("yellow"): new_color = orange; break;
					case ("blue"): new_color = purple; break;
					case ("green"): new_color = brown; break;

					case ("orange"): new_color = dark_orange; break;
					case ("purple"): new_color = pink; break;
				}
				break;
			case ("yellow"):
				switch (tile2_color) {
					case ("red"): new_color = orange; break;
					case ("blue"): new_color = green; break;
					case ("green"): new_color = lime_green; break;

					case ("orange"): new_color = light_orange; break;
					case ("purple"): new_color = brown; break;
				}
				break;
			case ("blue"):
				switch (tile2_color) {
					case ("red"): new_color = purple; break;
					case ("yellow"): new_color = green; break;
					case ("green"): new_color = dark_green; break;

					case ("orange"): new_color = brown; break;
					case ("purple"): new_color = violet; break;

					default: return false;
				}
				break;
			default: return false;
		}

		if (new_color == new Color(1f,1f,1f)) {
			return false;
		} else {
			Debug.Log("Mixed tile " + tile1 + " (" + tiles[tile1].getColor() + ") and tile " + tile2 + " (" + tiles[tile2].getColor() + ")");
			if (!flipped) {
				tiles[tile2].mixed = true;
				tiles[tile2].change_color = true;
				tiles[tile2].target_color = new_color;

				tiles[tile1].mixed = true;
				tiles[tile1].must_disable = true;
				Vector3 pos = tiles[tile1].transform.position;
				pos.z += 0.1f;
				tiles[tile1].transform.position = pos;
			} else {
				tiles[tile1].mixed = true;
				tiles[tile1].change_color = true;
				tiles[tile1].target_color = new_color;

				tiles[tile2].mixed = true;
				tiles[tile2].must_disable = true;
				Vector3 pos = tiles[tile2].transform.position;
				pos.z += 0.1f;
				tiles[tile2].transform.position = pos;
			}

			return true;
		}
	}

	private void updateTexture (int tile_int) {
		switch (tiles[tile_int].getColor()) {
			//Primary colors
			case ("red"):            tiles[tile_int].changeTexture(tex_tile_a);  break;
			case ("yellow"):         tiles[tile_int].changeTexture(tex_tile_a);  break;
			case ("blue"):           tiles[tile_int].changeTexture(tex_tile_a);  break;

			//Secondary colors
			case ("green"):          tiles[tile_int].changeTexture(tex_tile_b);  break;
			case ("orange"):         tiles[tile_int].changeTexture(tex_tile_b);  break;
			case ("purple"):         tiles[tile_int].changeTexture(tex_tile_b);  break;

			//Tertiary colors
			case ("dark_orange"):    tiles[tile_int].changeTexture(tex_tile_c);  break;
			case ("light_orange"):   tiles[tile_int].changeTexture(tex_tile_c);  break;
			case ("pink"):           tiles[tile_int].changeTexture(tex_tile_c);  break;
			case ("violet"):         tiles[tile_int].changeTexture(tex_tile_c);  break;
			case ("lime_green"):     tiles[tile_int].changeTexture(tex_tile_c);  break;
			case ("dark_green"):     tiles[tile_int].changeTexture(tex_tile_c);  break;
			case ("brown"):          tiles[tile_int].changeTexture(tex_tile_c);  break;

			default:                tiles[tile_int].changeTexture(tex_tile_a);  break;
		}
	}

	private void moveUp () {
		if (!pause_handler.paused) {
			swipe = true;
			for (int i = 0; i < 5; i++) {
				for (int j = 0; j < 5; j++) {
					//If we're checking a place where a tile is present
					if (grid[i,j] != -1) {
						tiles[grid[i,j]].moving = true;
						tiles[grid[i,j]].move_direction = "up";
						//Iterate upwards checking for the first open positoon
						for (int k = 0; k < 5; k++) {
							//If we find one, store it in the new grid and move the tile to it
							if (new_grid[i,k] == -1) {
								tiles[grid[i,j]].move_target = grid_vectors[i,k];

								new_grid[i,k] = grid[i,j];

								//In this case, unset this int
								grid[i,j] = -1;

								//exit the loop
								k = 5;
							} else if (new_grid[i,k] == grid[i,j]) {
								//If the tile already holds this position, it stays where it is
								tiles[grid[i,j]].moving = false;

								//exit the loop
								k = 5;
							} else if (k + 1 < 5 && new_grid[i,k+1] == -1) {
								//If an open position is directly next to a tile, must check for a match
								if (testMatch(new_grid[i,k], grid[i,j])) {
									tiles[grid[i,j]].move_target = grid_vectors[i,k];

									new_grid[i,k] = -1;

									//In this case, unset this int
									grid[i,j] = -1;

									//exit the loop
									k = 5;
								} else if (testMix(new_grid[i,k], grid[i,j])) {
									//Otherwise check for a mix; with neither, the move is still valid
									if (tiles[new_grid[i,k]].must_disable) { //if the stationary tile mixed
										new_grid[i,k] = grid[i,j];
									}

									tiles[grid[i,j]].move_target = grid_vectors[i,k];
									
									//exit the loop
									k = 5;
								}
							}
						}
					}
				}
			}
		}
	}

	private void moveDown () {
		if (!pause_handler.paused) {
			swipe = true;
			for (int i = 0; i < 5; i++) {
				for (int j = 4; j > -1; j--) {
					//If we're checking a place where a tile is present
					if (grid[i,j] != -1) {
						tiles[grid[i,j]].moving = true;
						tiles[grid[i,j]].move_direction = "down";
						//Iterate downwards checking for the first open positoon
						for (int k = 4; k > -1; k--) {
							//If we find one, store it in the new grid and move the tile to it
							if (new_grid[i,k] == -1) {
								tiles[grid[i,j]].move_target = grid_vectors[i,k];

								new_grid[i,k] = grid[i,j];

								//In this case, unset this int
								grid[i,j] = -1;

								//exit the loop
								k = -2;
							} else if (new_grid[i,k] == grid[i,j]) {
								//If the tile already holds this position, it stays where it is
								tiles[grid[i,j]].moving = false;

								//exit the loop
								k = -2;
							} else if (k - 1 > -1 && new_grid[i,k-1] == -1) {
								//If an open position is directly next to a tile, must check for a match
								if (testMatch(new_grid[i,k], grid[i,j])) {
									tiles[grid[i,j]].move_target = grid_vectors[i,k];

									new_grid[i,k] = -1;

									//In this case, unset this int
									grid[i,j] = -1;

									//exit the loop
									k = -2;
								} else if (testMix(new_grid[i,k], grid[i,j])) {
									//Otherwise check for a mix; with neither, the move is still valid
									if (tiles[new_grid[i,k]].must_disable) { //if the stationary tile mixed
										new_grid[i,k] = grid[i,j];
									}

									tiles[grid[i,j]].move_target = grid_vectors[i,k];
									
									//exit the loop
									k = -2;
								}
							}
						}
					}
				}
			}
		}
	}

	private void moveLeft () {
		if (!pause_handler.paused) {
			swipe = true;
			for (int i = 0; i < 5; i++) {
				for (int j = 0; j < 5; j++) {
					//If we're checking a place where a tile is present
					if (grid[j,i] != -1) {
						tiles[grid[j,i]].moving = true;
						tiles[grid[j,i]].move_direction = "left";
						//Iterate leftwards checking for the first open positoon
						for (int k = 0; k < 5; k++) {
							//If we find one, store it in the new grid and move the tile to it
							if (new_grid[k,i] == -1) {
								tiles[grid[j,i]].move_target = grid_vectors[k,i];

								new_grid[k,i] = grid[j,i];

								//In this case, unset this int
								grid[j,i] = -1;

								//exit the loop
								k = 5;
							} else if (new_grid[k,i] == grid[j,i]) {
								//If the tile already holds this position, it stays where it is
								tiles[grid[j,i]].moving = false;

								//exit the loop
								k = 5;
							} else if (k + 1 < 5 && new_grid[k+1,i] == -1) {
								//If an open position is directly next to a tile, must check for a match
								if (testMatch(new_grid[k,i], grid[j,i])) {
									tiles[grid[j,i]].move_target = grid_vectors[k,i];

									new_grid[k,i] = -1;

									//In this case, unset this int
									grid[j,i] = -1;

									//exit the loop
									k = 5;
								} else if (testMix(new_grid[k,i], grid[j,i])) {
									//Otherwise check for a mix; with neither, the move is still valid
									if (tiles[new_grid[k,i]].must_disable) { //if the stationary tile mixed
										new_grid[k,i] = grid[j,i];
									}

									tiles[grid[j,i]].move_target = grid_vectors[k,i];
									
									//exit the loop
									k = 5;
								}
							}
						}
					}
				}
			}
		}
	}

	private void moveRight () {
		if (!pause_handler.paused) {
			swipe = true;
			for (int i = 0; i < 5; i++) {
				for (int j = 4; j > -1; j--) {
					//If we're checking a place where a tile is present
					if (grid[j,i] != -1) {
						tiles[grid[j,i]].moving = true;
						tiles[grid[j,i]].move_direction = "right";
						//Iterate rightwards checking for the first open positoon
						for (int k = 4; k > -1; k--) {
							//If we find one, store it in the new grid and move the tile to it
							if (new_grid[k,i] == -1) {
								tiles[grid[j,i]].move_target = grid_vectors[k,i];

								new_grid[k,i] = grid[j,i];
								
								//In this case, unset this int
								grid[j,i] = -1;

								//exit the loop
								k = -2;
							} else if (new_grid[k,i] == grid[j,i]) {
								//If the tile already holds this position, it stays where it is
								tiles[grid[j,i]].moving = false;

								//exit the loop
								k = -2;
							} else if (k - 1 > -1 && new_grid[k-1,i] == -1) {
								//If an open position is directly next to a tile, must check for a match
								if (testMatch(new_grid[k,i], grid[j,i])) {
									tiles[grid[j,i]].move_target = grid_vectors[k,i];
									
									new_grid[k,i] = -1;

									//In this case, unset this int
									grid[j,i] = -1;

									//exit the loop
									k = -2;
								} else if (testMix(new_grid[k,i], grid[j,i])) {
									//Otherwise check for a mix; with neither, the move is still valid
									if (tiles[new_grid[k,i]].must_disable) { //if the stationary tile mixed
										new_grid[k,i] = grid[j,i];
									}

									tiles[grid[j,i]].move_target = grid_vectors[k,i];
									
									//exit the loop
									k = -2;
								}
							}
						}
					}
				}
			}
		}
	}
}
