/*
 * Plays tic-tac-toe on nine NGUI sprites. A mouse click on a square marks it red for the human,
 * and a green computer move follows in the same frame. Update counts the clicks and sends rounds
 * one to three to matching human/computer method pairs. The computer's replies come from fixed
 * rules in rounds one and two and fall back to ComputerFreeMove, which wins, blocks or takes the
 * first free square. Board state lives in two places: list_boolBlocks marks which squares are
 * taken, and each sprite's colour records who took it, so every move updates both.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays tic-tac-toe against the player, answering each click with a computer move.
/// </summary>

public class TicTacToeController : MonoBehaviour 
{
	// Variables
    public GameObject g_tempObject;
    /// <summary>
    /// Squares in board order, index = row * 3 + column as the line table in FindLineToFill
    /// assumes, with 4 the centre. Each square's GameObject name must parse to its own index.
    /// </summary>
    public List<GameObject> list_blocks = new List<GameObject>();
    /// <summary>
    /// Runs parallel to list_blocks and is true once either player has taken that square. It must
    /// already hold nine entries, since the code only indexes it.
    /// </summary>
    public List<bool> list_boolBlocks = new List<bool>();
    /// <summary>
    /// Counts human clicks so far and selects which round handler runs.
    /// </summary>
    public int i_Counter;
    /// <summary>
    /// True when the human opened in the centre and the computer answered in square 0. It selects
    /// the rule set in ComputerClickedR2.
    /// </summary>
    private bool b_hitMidFirst; 
    
    // Run by Unity function
    void Awake()
    {
        // Resets the round state; both lists are left as configured.
        i_Counter = 0;
        b_hitMidFirst = false;
    }

    // Called every frame
    void Update()
    {
        // GetMouseButtonDown is true only in the frame the button goes down, so one press counts
        // once.
        if(Input.GetMouseButtonDown(0) )
        {
            // UICamera.lastHit is NGUI's latest raycast hit, and objects named "null" are skipped.
            // Taken squares have their BoxCollider disabled so later raycasts do not pick them
            // again.
            if(UICamera.lastHit.collider != null && UICamera.lastHit.collider.gameObject.name != "null")
            {
                // The counter rises before dispatch, so the first click runs round 1. Clicks after
                // the third raise it further but match no round.
                i_Counter++;
                g_tempObject = UICamera.lastHit.collider.gameObject;
                    
                if(i_Counter == 1)
                    HumanClickedR1();
                
                if(i_Counter == 2)
                    HumanClickedR2();
                
                if(i_Counter == 3)
                    HumanClickedR3();
            }
            
        }
            
    }
    
    
    /// <summary>
    /// The clicked square's name is parsed as its index, marked taken and coloured red. The
    /// computer then answers at once.
    /// </summary>
    void HumanClickedR1()
    {
        list_boolBlocks[int.Parse(g_tempObject.name)] = true;
        g_tempObject.GetComponent<UISprite>().color = Color.red;
        g_tempObject.GetComponent<BoxCollider>().enabled = false;
        ComputerClickedR1();
    }
    
    /// <summary>
    /// Opening reply: the centre if the human left it, else square 0. Example: human clicks 2,
    /// computer takes 4, flag false; human clicks 4, computer takes 0, flag true.
    /// </summary>
    void ComputerClickedR1()
    {
        if(int.Parse(g_tempObject.name) != 4)
        {
            g_tempObject = list_blocks[4];
            list_boolBlocks[4] = true;
            g_tempObject.GetComponent<UISprite>().color = Color.green;
            g_tempObject.GetComponent<BoxCollider>().enabled = false;
            // The reference is cleared after the move, and Update sets it again on the next click.
            g_tempObject = null;
            b_hitMidFirst = false;
        }
        else
        {
            g_tempObject = list_blocks[0];
            list_boolBlocks[0] = true;
            g_tempObject.GetComponent<UISprite>().color = Color.green;
            g_tempObject.GetComponent<BoxCollider>().enabled = false;
            g_tempObject = null;
            b_hitMidFirst = true;
        }
    }
    
    void HumanClickedR2()
    {
        list_boolBlocks[int.Parse(g_tempObject.name)] = true;
        g_tempObject.GetComponent<UISprite>().color = Color.red;
        g_tempObject.GetComponent<BoxCollider>().enabled = false;
        ComputerClickedR2();
    }
    
    /// <summary>
    /// The rules test only whether squares are taken, not by whom, so each one stands for a
    /// specific layout of the first three moves. The first matching rule in order wins.
    /// </summary>
    void ComputerClickedR2()
    {
        if(b_hitMidFirst)
        {
            // Human holds 4 and now 1, and the computer holds 0. The human threatens column 1-4-7,
            // so the computer takes 7.
            if(list_boolBlocks[0] && list_boolBlocks[1] && list_boolBlocks[4])
            {
                g_tempObject = list_blocks[7];
                list_boolBlocks[7] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[2] && list_boolBlocks[4])
            {
                g_tempObject = list_blocks[6];
                list_boolBlocks[6] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[4] && list_boolBlocks[5])
            {
                g_tempObject = list_blocks[3];
                list_boolBlocks[3] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[4] && list_boolBlocks[8])
            {
                g_tempObject = list_blocks[5];
                list_boolBlocks[5] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[4] && list_boolBlocks[7])
            {
                g_tempObject = list_blocks[1];
                list_boolBlocks[1] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[4] && list_boolBlocks[6])
            {
                g_tempObject = list_blocks[2];
                list_boolBlocks[2] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[4] && list_boolBlocks[3])
            {
                g_tempObject = list_blocks[5];
                list_boolBlocks[5] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                ComputerFreeMove();
            }
        }
        else
        {
            // Computer holds 4, so square 0 taken here means the human holds it. Human on 0 and 1
            // threatens row 0-1-2, so the computer takes 2.
            if(list_boolBlocks[0] && list_boolBlocks[1] && list_boolBlocks[4])
            {
                g_tempObject = list_blocks[2];
                list_boolBlocks[2] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[2] && list_boolBlocks[4])
            {
                g_tempObject = list_blocks[1];
                list_boolBlocks[1] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[3] && list_boolBlocks[4])
            {
                g_tempObject = list_blocks[6];
                list_boolBlocks[6] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[5] && list_boolBlocks[4])
            {
                g_tempObject = list_blocks[8];
                list_boolBlocks[8] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[6] && list_boolBlocks[4])
            {
                g_tempObject = list_blocks[3];
                list_boolBlocks[3] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[7] && list_boolBlocks[4])
            {
                g_tempObject = list_blocks[8];
                list_boolBlocks[8] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if(list_boolBlocks[0] && list_boolBlocks[8] && list_boolBlocks[4])
            {
                g_tempObject = list_blocks[5];
                list_boolBlocks[5] = true;
                g_tempObject.GetComponent<UISprite>().color = Color.green;
                g_tempObject.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                // Example: the human took 1 then 2, and 0 is free. No rule matches, and
                // ComputerFreeMove finds the red pair in row 0-1-2 and takes 0.
                ComputerFreeMove();
            }
        }
    }

    
    /// <summary>
    /// Third human move, with the same marking steps as rounds one and two.
    /// </summary>
    void HumanClickedR3()
    {
        list_boolBlocks[int.Parse(g_tempObject.name)] = true;
        g_tempObject.GetComponent<UISprite>().color = Color.red;
        g_tempObject.GetComponent<BoxCollider>().enabled = false;
        ComputerClickedR3();
    }
    
    void ComputerClickedR3()
    {
        if(b_hitMidFirst)
        {
            
        }
        // No plan is written for this round, so the computer takes a free square.
        ComputerFreeMove();
    }
    
    /// <summary>
    /// Where no plan above gives the computer a move, it takes a free square: one that completes a line
    /// of its own green squares, else one that blocks a line of red ones, else the first free one.
    /// </summary>
    void ComputerFreeMove()
    {
        // Green lines are checked before red ones, so completing its own line beats blocking.
        int i_block = FindLineToFill(Color.green);
        if(i_block < 0)
            i_block = FindLineToFill(Color.red);
        if(i_block < 0)
            i_block = list_boolBlocks.IndexOf(false);
        // All three searches returning -1 means the board is full, so no move is made.
        if(i_block < 0)
            return;
        g_tempObject = list_blocks[i_block];
        list_boolBlocks[i_block] = true;
        g_tempObject.GetComponent<UISprite>().color = Color.green;
        g_tempObject.GetComponent<BoxCollider>().enabled = false;
    }
    
    /// <summary>
    /// The free square of a row, column or diagonal whose other two squares have this colour, or -1.
    /// </summary>
    int FindLineToFill(Color color)
    {
        // The eight winning lines: three rows, three columns and two diagonals.
        int[,] lines = { {0,1,2}, {3,4,5}, {6,7,8}, {0,3,6}, {1,4,7}, {2,5,8}, {0,4,8}, {2,4,6} };
        for(int i = 0; i < 8; i++)
        {
            // i_free keeps the last free square seen in the line, and i_count counts squares of
            // the given colour.
            int i_free = -1;
            int i_count = 0;
            for(int j = 0; j < 3; j++)
            {
                int i_square = lines[i, j];
                // Taken squares are told apart by sprite colour: red for the human, green for the
                // computer.
                if(!list_boolBlocks[i_square])
                    i_free = i_square;
                else if(list_blocks[i_square].GetComponent<UISprite>().color == color)
                    i_count++;
            }
            // Two squares of the colour plus a free one means the third square is the gap.
            // Example: squares 0 and 4 green and 8 free, so {0,4,8} returns 8 for green. Lines are
            // scanned in table order, so the first match wins.
            if(i_count == 2 && i_free >= 0)
                return i_free;
        }
        // No line has two of this colour with its third square free.
        return -1;
    }
}
