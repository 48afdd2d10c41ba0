/*
 * Runs two-player tic-tac-toe in which each player clicks with a separate pointing device, tracked
 * by the shared static MultiMouseClass. The constructor puts the nine board buttons into
 * _buttonArray and starts a game, or closes the window if device setup failed. Dispatcher messages
 * are forwarded to the device manager, which raises the per-device click events handled here.
 * OnClick marks a cell only for the device whose ID matches nextPlayer, then scans Winners for a
 * completed line.
 */
using System;
using Microsoft.MultiPointSDK;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Controls;

namespace TheRealMultiMouse
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        private static Random start = new Random();
        /// <summary>
        /// Eight index triples into _buttonArray: three rows, three columns and two diagonals of a
        /// row-major 3x3 board.
        /// </summary>
        private static int[,] Winners = new int[,]
        {
            {0, 1, 2}, {3, 4, 5}, {6, 7, 8}, 
            {0, 3, 6}, {1, 4, 7}, {2, 5, 8}, 
            {0, 4, 8}, {2, 4, 6}
        };
        /// <summary>
        /// Counts marks placed this game; reaching 9 without a winner means a draw.
        /// </summary>
        int turn;
        bool gameOver;
        /// <summary>
        /// Device ID allowed to move next: 0 plays X and 1 plays O, so no other device ID can place
        /// a mark.
        /// </summary>
        int nextPlayer;
        private MultiUserButton[] _buttonArray = new MultiUserButton[9];

        private static MultiMouseClass multiMouse;
   

        public Window1()
        {
        
            try 
            {
                multiMouse = new MultiMouseClass();
            }
            catch (MultiPointException)
            {
                MessageBox.Show("Connect at least two pointing devices", "Warning", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            if (multiMouse != null)
            {

                InitializeComponent();
                // Routes every dispatcher message to multiMouse, which is how device clicks reach
                // the handlers.
                ComponentDispatcher.ThreadFilterMessage += ComponentDispatcher_ThreadFilterMessage;
                _buttonArray[0] = zero;
                _buttonArray[1] = one;
                _buttonArray[2]= two;
                _buttonArray[3]= three;
                _buttonArray[4]= four;
                _buttonArray[5]=five;
                _buttonArray[6]= six;
                _buttonArray[7]= seven;
                _buttonArray[8] = eight;
                StartGame();
        

            }
            else Close();
        }

        private void StartGame()
        {
            gameOver = false;
            turn = 0;
            // Next(0, 2) yields 0 or 1, so either player may open.
            nextPlayer = start.Next(0, 2);
            if (nextPlayer == 0)
            {
                txtTurn.Text = "Turn: X";
            }
            else
            {
                txtTurn.Text ="Turn: O";
            }
            
            foreach (Button b in _buttonArray)
            {
                // OnClick and CheckAndProcessWinner read the empty string as a free cell.
                b.Content = "";
            }
        }
        public int NextPlayer { get { return nextPlayer; } }

        private void OnRestart(Object sender, MultiMouseDeviceEventArgs eventArg)
        {
            StartGame();
        }

        private void OnClick(Object sender, MultiMouseDeviceEventArgs eventArg)
        {
            MultiUserButton buttonSelected = sender as MultiUserButton;
            if (buttonSelected.Content.ToString() == String.Empty && !gameOver)
            {
                if (eventArg.MouseID == NextPlayer)
                {
                    if (eventArg.MouseID == 0)
                    {

                        buttonSelected.Content = "X";
                        nextPlayer = 1;
                        txtTurn.Text = "Turn:  O";
                    }
                    else
                    {
                        buttonSelected.Content = "O";
                        nextPlayer = 0;
                        txtTurn.Text = "Turn:  X";
                    }

                    turn++;
                }

                    // When a device clicks out of turn, the board is unchanged, so this stays
                    // false.
                    gameOver = CheckAndProcessWinner();
                    if (gameOver)
                    {
                        // Reports the clicking device's ID, 0 or 1, not the X or O mark.
                        txtTurn.Text ="The winner is: " + eventArg.MouseID.ToString();
                    }
                    else
                        if (turn == 9)
                        {
                            txtTurn.Text = "Draw game";
                        }
            }
        }

        private bool CheckAndProcessWinner()
        {
            bool found = false;
            for (int i = 0; i < 8; ++i)
            {
                int firstButton = Winners[i, 0];
                int secondButton = Winners[i, 1];
                int thirdButton = Winners[i, 2];
                Button b1 = _buttonArray[firstButton];
                Button b2 = _buttonArray[secondButton];
                Button b3 = _buttonArray[thirdButton];

                // A line with any free cell cannot win, so it is skipped.
                if (b1.Content.ToString() == "" ||
                       b2.Content.ToString() == "" ||
                      b3.Content.ToString() == "")
                    continue;

                // Example: cells 2, 4 and 6 all holding O match the last triple and end the scan.
                if (b1.Content == b2.Content &&
                    b2.Content == b3.Content)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }


     

        private void OnLoaded(Object sender, RoutedEventArgs eventArg)
        {
            multiMouse.DeclareParentForm(this);
            // The system cursor stays hidden until OnBtnClose or OnClose shows it again.
            multiMouse.HideSystemCursor();
        }
        void ComponentDispatcher_ThreadFilterMessage(ref MSG msg, ref bool handled)
        {
            // handled is never set, so WPF still processes each message after the device manager
            // sees it.
            multiMouse.ProcessMessage(System.Windows.Forms.Message.Create(msg.hwnd, msg.message, msg.wParam, msg.lParam));
        }

        private void OnBtnClose(object sender, MultiMouseDeviceEventArgs eventArg)
        {
            multiMouse.ShowSystemCursor();
            Close();
        }

        private void OnClose(Object sender, RoutedEventArgs eventArg)
        {
            multiMouse.ShowSystemCursor();
           

        }
    }
}
