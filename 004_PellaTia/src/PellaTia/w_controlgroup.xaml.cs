/*
 * Hosts a grid editor in which each synchronized client appears as a checkbox box placed in one
 * cell of Canvas_UsersArea, and lets the user rearrange, select and restyle those boxes.
 * UpdateUserList keeps the static box list, CSyncData.List_BindingData_UserItem and the two
 * occupancy lists in step with CSyncData.List_SyncUser_Buffer, index for index. Mouse handlers on
 * each box drag it to another cell or swap it with the box already there; a plain click loads that
 * box's style and colour into the side panel. A rubber band drawn on Canvas_FocusArea checks every
 * box whose cell it touches, and Apply writes the chosen style and colour into the checked boxes,
 * or into all boxes when nothing is focused. Init_UserItem_Zone must run, from Window_Loaded,
 * before any list update, because the occupancy lists start null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PellaTia
{
    public partial class W_ControlGroup : Window
    {
        /// <summary>
        /// Cell geometry: a box at grid position n sits at column n % GridCols_I and row n /
        /// GridCols_I, so with 13 columns the point (400, 200) falls in column floor(400/190) = 2
        /// and row floor(200/181) = 1, which is position 2 + 1 * 13 = 15.
        /// </summary>
        private static double UserItemMarginL = 20;                                                    // 客戶端位置框標記的距離
        private static double UserItemMarginT = 20;                                                    // 客戶端位置框標記的距離 
        private static double UserItemSizeW = 190;                                                     // 客戶端位置框標記的寬度
        private static double UserItemSizeH = 181;                                                     // 客戶端位置框標記的高度

        /// <summary>
        /// Shared with other code as an internal static list; entry i is the visual for
        /// CSyncData.List_BindingData_UserItem[i], so every add, remove or replace must touch both
        /// lists at the same index.
        /// </summary>
        internal static List<CheckBox> List_CheckBox_UserItem = new List<CheckBox>();                  // 客戶端位置框標記
        /// <summary>
        /// One flag per grid position (index = ItemPosIndex), true while a box occupies that cell;
        /// sized to CSyncData.GridTotals in Init_UserItem_Zone.
        /// </summary>
        private static List<bool> Bool_GridUsing = null;                                               // 使用中的格線
        /// <summary>
        /// One flag per display number, where slot k holds ItemShowIndex k + 1, so numbers shown on
        /// boxes start at 1.
        /// </summary>
        private static List<bool> Bool_ShowIndexUsing = null;                                          // 使用中的編號數

        private Point OriginalPoint;                                                                   // 記錄客戶端位置框拖曳起始座標
        private Vector MoveDiffPoint;                                                                  // 記錄客戶端位置框拖曳位移
        /// <summary>
        /// Last channel values typed into the three colour text boxes; each handler call pushes all
        /// three to the palette, so an untouched channel keeps its earlier value or 0.
        /// </summary>
        private byte ColorValueR;
        private byte ColorValueG;
        private byte ColorValueB;

        private string OriginalCheckBoxName = "";                                                      // 紀錄客戶端位置框元件名稱
        /// <summary>
        /// Grid position the dragged box started from; -1 means no drag is in progress and the drop
        /// logic is skipped.
        /// </summary>
        private int OriginalIndex = 0;                                                                 // 記錄客戶端位置框元件起始排序
        private bool IsItemDroping = false;                                                            // 驗證客戶端位置框是否正在被拖曳

        private bool IsCanvasFocus = false;                                                            // 驗證專案位置框是否正在被拖曳
        private Point CanvasStartPoint = new Point(0, 0);                                              // 記錄起始專案框座標
        private Border Border_Focus = new Border();                                                    // 專案位置框

        private bool CheckApply = false;                                                               // 檢查是否要套用

        private int SNumber_Start = 0;                                                                 // 記錄起始編號將於TextBox內容變動後檢查
        private int SNumber_End = 0;                                                                   // 記錄結束編號將於TextBox內容變動後檢查
        private List<int> List_SNumber = new List<int>();                                              // 檢查客戶端位置框勾選狀態

        private BindingData_UserItem BindingData_Source = null;                                        // 單純做存放避免多次存取CSyncData減少Application負載
        private BindingData_UserItem BindingData_Target = null;

        /// <summary>
        /// True when no rubber band selection is active; Apply then restyles every box, and
        /// UpdateUserList resets the number range to cover all boxes.
        /// </summary>
        private bool NoFocusBorder = true;

        public W_ControlGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes a fixed marker line to the console and touches no state.
        /// </summary>
        public static void Debug()
        {
            Console.WriteLine("Debug");
        }

        /// <summary>
        /// The display handler is called directly here with this window as sender and no event
        /// arguments; the grid is built last, after the host-info flag is raised.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            CSyncUI.SystemEvents_DisplaySettingsChanged(sender, null);
            CSyncData.SyncHostInfo_Changed = true;

            Init_UserItem_Zone();
        }

        private void Button_Min_Click(object sender, RoutedEventArgs e)
        {
            WindowState = System.Windows.WindowState.Minimized;
        }

        /// <summary>
        /// Puts the controller back into WaitMaster mode and empties the static lists that this
        /// window fills, so a window opened later starts with no boxes and no occupied cells.
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            CSyncControl.RunningMode = EnumRunningMode.WaitMaster;

            CSyncData.List_BindingData_UserItem.Clear();
            List_CheckBox_UserItem.Clear();
            Bool_GridUsing.Clear();
            Bool_ShowIndexUsing.Clear();

            Close();
        }

        private void ThumbTop_Move(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Only opens the invite view; any new users reach this window later through
        /// UpdateUserList.
        /// </summary>
        private void Button_InviteUser_Click(object sender, RoutedEventArgs e)
        {
            CSyncUI.Show_InviteRoom();
        }

        /// <summary>
        /// Drops every buffered user with the shown host address, then sends that host a "0403"
        /// message carrying this machine's ID, mode, version code, room name and machine name, and
        /// finally hides the popup while also removing the host's info entries.
        /// </summary>
        private void Button_RemoveUserItem_Click(object sender, RoutedEventArgs e)
        {
            CSyncData.List_SyncUser_Buffer.RemoveAll(x => x.HostIP.Equals(Label_RemoveUserItem_HostIP.Content));
            CSyncSend.SendData(Label_RemoveUserItem_HostIP.Content.ToString(), string.Format(CBaseData.CultureInfoUS, "0403%{0}%{1}%{2}%{3}%{4}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName));
            CancelRemoveUserItem(Label_RemoveUserItem_HostIP.Content.ToString());
        }

        /// <summary>
        /// Starts a possible drag: any open remove popup is closed, the focus flag is cleared, and
        /// the pressed cell is computed from the pointer relative to Canvas_UsersArea, e.g. (400,
        /// 200) with 13 columns gives position 15.
        /// </summary>
        private void CheckBox_UserItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CancelRemoveUserItem();

            NoFocusBorder = false;

            OriginalPoint = e.GetPosition(Canvas_UsersArea);
            OriginalCheckBoxName = (sender as CheckBox).Name;
            OriginalIndex = Convert.ToInt32(Math.Floor(OriginalPoint.X / UserItemSizeW) + Math.Floor(OriginalPoint.Y / UserItemSizeH) * CSyncData.GridCols_I);

            IsItemDroping = true;
        }

        /// <summary>
        /// Moves only the box whose name matched at mouse down; a move event from any other box
        /// cancels the drag state so a later button up is ignored.
        /// </summary>
        private void CheckBox_UserItem_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (IsItemDroping && OriginalCheckBoxName.Equals((sender as CheckBox).Name))
            {
                MoveDiffPoint = OriginalPoint - e.GetPosition(Canvas_UsersArea);

                // Below the system drag threshold the box stays put, so a small jitter still
                // counts as a click on release.
                if (Math.Abs(MoveDiffPoint.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(MoveDiffPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Z-index 254 lifts the box above its neighbours while staying under the
                    // rubber band, which uses 255; the 91 offset places the box's top-left corner
                    // 91 units up and left of the pointer.
                    Panel.SetZIndex((sender as CheckBox), 254);
                    (sender as CheckBox).Margin = new Thickness(e.GetPosition(Canvas_UsersArea).X - 91, e.GetPosition(Canvas_UsersArea).Y - 91, 0, 0);
                }
            }
            else
            {
                OriginalCheckBoxName = "";
                OriginalIndex = -1;
                IsItemDroping = false;
            }
        }

        /// <summary>
        /// Ends a drag: a release within the drag threshold is a click that loads the box's
        /// settings into the panel, otherwise the box is dropped into a cell, swapped with the
        /// cell's owner, or sent back to its start cell.
        /// </summary>
        private void CheckBox_UserItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (IsItemDroping && OriginalIndex > -1)
            {
                MoveDiffPoint = OriginalPoint - e.GetPosition(Canvas_UsersArea);

                // Click branch: the radio button at ItemStyleIndex is checked (which also runs
                // RadioButton_Style_Checked), and the box's brush and colour bytes are copied into
                // the preview rectangle, the palette and the three text boxes.
                if (Math.Abs(MoveDiffPoint.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(MoveDiffPoint.Y) < SystemParameters.MinimumVerticalDragDistance)
                {
                    CSyncData.SelectStyleIndex = ((sender as CheckBox).DataContext as BindingData_UserItem).ItemStyleIndex;
                    (StackPanel_RadioButton_Style.Children[CSyncData.SelectStyleIndex] as RadioButton).IsChecked = true;
                    // The palette cursor image is disabled before the colour text is written, as
                    // in the other places that load colours from a box.
                    UC_ColorPalette.Image_ColorPlate_Cur.IsEnabled = false;
                    Rectangle_Original.Fill = ((sender as CheckBox).DataContext as BindingData_UserItem).ItemBrush;
                    UC_ColorPalette.Array_ColorValue[0] = ((sender as CheckBox).DataContext as BindingData_UserItem).ItemColor[(int)BindingData_UserItem_ItemColor.R];
                    UC_ColorPalette.Array_ColorValue[1] = ((sender as CheckBox).DataContext as BindingData_UserItem).ItemColor[(int)BindingData_UserItem_ItemColor.G];
                    UC_ColorPalette.Array_ColorValue[2] = ((sender as CheckBox).DataContext as BindingData_UserItem).ItemColor[(int)BindingData_UserItem_ItemColor.B];
                    TextBox_ColorR.Text = UC_ColorPalette.Array_ColorValue[0].ToString();
                    TextBox_ColorG.Text = UC_ColorPalette.Array_ColorValue[1].ToString();
                    TextBox_ColorB.Text = UC_ColorPalette.Array_ColorValue[2].ToString();
                }
                else
                {
                    Point TargetPoint = e.GetPosition(Canvas_UsersArea);

                    // A release outside the canvas bounds returns the box to the cell of
                    // OriginalIndex without changing any data.
                    if (TargetPoint.X < 0 || TargetPoint.X > Canvas_UsersArea.Width || TargetPoint.Y < 0 || TargetPoint.Y > Canvas_UsersArea.Height)
                    {
                        (sender as CheckBox).Margin = new Thickness(OriginalIndex % CSyncData.GridCols_I * UserItemSizeW, Math.Floor(OriginalIndex / CSyncData.GridCols_D) * UserItemSizeH, 0, 0);
                    }    
                    else
                    {
                        // Same cell arithmetic as at mouse down; the box's list index is looked up
                        // by name because the sender carries no index of its own.
                        int TargetGridIndex = Convert.ToInt32(Math.Floor(TargetPoint.X / UserItemSizeW) + Math.Floor(TargetPoint.Y / UserItemSizeH) * CSyncData.GridCols_I);
                        int i = List_CheckBox_UserItem.FindIndex(x => x.Name.Equals((sender as CheckBox).Name));

                        if (i > -1)
                        {
                            BindingData_Source = CSyncData.List_BindingData_UserItem[i];

                            // The drop is accepted only if the position exists in Bool_GridUsing
                            // and the pointer is left of the last column's right edge, because a
                            // point past that edge would wrap into the next row's positions.
                            if (TargetGridIndex < Bool_GridUsing.Count && TargetPoint.X < CSyncData.GridCols_I * UserItemSizeW)
                            {
                                (sender as CheckBox).Margin = new Thickness(TargetGridIndex % (CSyncData.GridCols_I) * UserItemSizeW, Math.Floor(TargetGridIndex / (CSyncData.GridCols_D)) * UserItemSizeH, 0, 0);

                                // Target occupied: the two boxes trade grid positions, so both
                                // cells stay occupied and Bool_GridUsing needs no change; the
                                // other box is moved to the dragged box's start cell.
                                if (Bool_GridUsing[TargetGridIndex] == true)
                                {
                                    // Dropping a box on its own cell finds the box itself here,
                                    // and the two assignments leave its position unchanged.
                                    int p = CSyncData.List_BindingData_UserItem.FindIndex(x => x.ItemPosIndex == TargetGridIndex);
                                    if (p > -1)
                                    {
                                        BindingData_Source.ItemPosIndex = TargetGridIndex;
                                        CSyncData.List_BindingData_UserItem[i] = BindingData_Source;
                                        List_CheckBox_UserItem[i].DataContext = CSyncData.List_BindingData_UserItem[i];

                                        BindingData_Target = CSyncData.List_BindingData_UserItem[p];
                                        BindingData_Target.ItemPosIndex = OriginalIndex;
                                        CSyncData.List_BindingData_UserItem[p] = BindingData_Target;
                                        List_CheckBox_UserItem[p].DataContext = CSyncData.List_BindingData_UserItem[p];
                                        List_CheckBox_UserItem[p].Margin = new Thickness(OriginalIndex % CSyncData.GridCols_I * UserItemSizeW, Math.Floor(OriginalIndex / CSyncData.GridCols_D) * UserItemSizeH, 0, 0);
                                    }
                                }
                                else
                                {
                                    // Target free: the box takes the new cell and the occupancy
                                    // flags move with it, the start cell becoming free.
                                    BindingData_Source.ItemPosIndex = TargetGridIndex;
                                    CSyncData.List_BindingData_UserItem[i] = BindingData_Source;
                                    List_CheckBox_UserItem[i].DataContext = CSyncData.List_BindingData_UserItem[i];
                                    List_CheckBox_UserItem[i].Margin = new Thickness(TargetGridIndex % (CSyncData.GridCols_I) * UserItemSizeW, Math.Floor(TargetGridIndex / (CSyncData.GridCols_D)) * UserItemSizeH, 0, 0);
                                    Bool_GridUsing[OriginalIndex] = false;
                                    Bool_GridUsing[TargetGridIndex] = true;
                                }
                            }
                            else
                                (sender as CheckBox).Margin = new Thickness(OriginalIndex % CSyncData.GridCols_I * UserItemSizeW, Math.Floor(OriginalIndex / CSyncData.GridCols_D) * UserItemSizeH, 0, 0);
                        }
                        (sender as CheckBox).IsChecked = false;
                    }
                }
            }
            // Drag state is reset on every release, whether or not a drag happened.
            OriginalCheckBoxName = "";
            OriginalIndex = -1;
            IsItemDroping = false;

            // A rubber band released over a box arrives here rather than at the canvas handler, so
            // the band is resolved here as well.
            if (IsCanvasFocus == true)
                ParseFocusRange();
        }

        /// <summary>
        /// Opens the remove popup for the box under the pointer; the box is matched to its buffered
        /// user through the "CheckBox_" + ID name set in UpdateUserList, and nothing opens if no
        /// user matches.
        /// </summary>
        private void CheckBox_UserItem_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            int SenderPosIndex = ((sender as CheckBox).DataContext as BindingData_UserItem).ItemPosIndex;
            int i = CSyncData.List_SyncUser_Buffer.FindIndex(x => ("CheckBox_" + x.ID).Equals((sender as CheckBox).Name));

            if (i > -1)
            {
                // The remove button is hidden for the local machine's own box, so only the name
                // and address are shown for it.
                if(((sender as CheckBox).DataContext as BindingData_UserItem).ItemHostIP.Equals(CSyncData.LocalAddress))
                    Button_RemoveUserItem.Visibility = Visibility.Hidden;
                else
                    Button_RemoveUserItem.Visibility = Visibility.Visible;

                Label_RemoveUserItem_Name.Content = CSyncData.List_SyncUser_Buffer[i].MachineName;
                Label_RemoveUserItem_HostIP.Content = ((sender as CheckBox).DataContext as BindingData_UserItem).ItemHostIP;
                
                int TargetCol = SenderPosIndex % CSyncData.GridCols_I;
                int TargetRow = Convert.ToInt32(Math.Floor(SenderPosIndex / CSyncData.GridCols_D));

                // The popup goes right of the box unless the box is within 3.5 columns of the
                // right edge, and below it unless within 2 rows of the bottom; with 13 columns,
                // column 3 gives left (3 + 1.1) * 190 = 779, column 10 gives (10 - 3.2) * 190 =
                // 1292.
                if (TargetCol < CSyncData.GridCols_I - 3.5 && TargetRow < CSyncData.GridRows_I - 2)
                    Border_RemoveUserITem.Margin = new Thickness((TargetCol + 1.1) * UserItemSizeW, (TargetRow + 0.5) * UserItemSizeH, 0, 0);
                else if(TargetCol >= CSyncData.GridCols_I - 3.5 && TargetRow < CSyncData.GridRows_I - 2)
                    Border_RemoveUserITem.Margin = new Thickness((TargetCol - 3.2) * UserItemSizeW, (TargetRow + 0.5) * UserItemSizeH, 0, 0);
                else if(TargetCol < CSyncData.GridCols_I - 3.5 && TargetRow >= CSyncData.GridRows_I - 2)
                    Border_RemoveUserITem.Margin = new Thickness((TargetCol + 1.1) * UserItemSizeW, (TargetRow - 0.7) * UserItemSizeH, 0, 0);
                else if (TargetCol >= CSyncData.GridCols_I - 3.5 && TargetRow >= CSyncData.GridRows_I - 2)
                    Border_RemoveUserITem.Margin = new Thickness((TargetCol - 3.2) * UserItemSizeW, (TargetRow - 0.7) * UserItemSizeH, 0, 0);

                Border_RemoveUserITem.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Starts a rubber band at the pointer, measured against Canvas_UsersArea so the band
        /// shares the boxes' coordinates; it is ignored while a box drag is in progress.
        /// </summary>
        private void Canvas_FocusArea_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CancelRemoveUserItem();
            if (IsItemDroping == false)
            {
                NoFocusBorder = true;

                IsCanvasFocus = true;
                CanvasStartPoint = e.GetPosition(Canvas_UsersArea);
                // The band border is only visible while thickness is 3; resets set it back to 0
                // rather than removing the border from the canvas.
                Border_Focus.BorderThickness = new Thickness(3);
                Panel.SetZIndex(Border_Focus, 255);
            }
        }

        /// <summary>
        /// The band spans from the start point to the pointer in any direction: width and height
        /// are absolute distances and the margin takes the smaller X and Y, e.g. start (100, 100)
        /// and pointer (40, 160) give margin (40, 100) and size 60 by 60.
        /// </summary>
        private void Canvas_FocusArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsCanvasFocus == true)
            {
                double TargetLeft = e.GetPosition(Canvas_UsersArea).X - CanvasStartPoint.X;
                double TargetTop = e.GetPosition(Canvas_UsersArea).Y - CanvasStartPoint.Y;

                if (Math.Abs(TargetLeft) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(TargetTop) > SystemParameters.MinimumVerticalDragDistance)
                {
                    Border_Focus.Width = Math.Abs(TargetLeft);
                    Border_Focus.Height = Math.Abs(TargetTop);
                    if (TargetLeft >= 0 && TargetTop >= 0)
                        Border_Focus.Margin = new Thickness(CanvasStartPoint.X, CanvasStartPoint.Y, 0, 0);
                    else if (TargetLeft > 0 && TargetTop < 0)
                        Border_Focus.Margin = new Thickness(CanvasStartPoint.X, e.GetPosition(Canvas_UsersArea).Y, 0, 0);
                    else if (TargetLeft < 0 && TargetTop > 0)
                        Border_Focus.Margin = new Thickness(e.GetPosition(Canvas_UsersArea).X, CanvasStartPoint.Y, 0, 0);
                    else
                        Border_Focus.Margin = new Thickness(e.GetPosition(Canvas_UsersArea).X, e.GetPosition(Canvas_UsersArea).Y, 0, 0);
                }
            }
        }

        private void Canvas_FocusArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (IsCanvasFocus == true)
                ParseFocusRange();
        }

        /// <summary>
        /// Leaving the canvas discards the band without changing any check states.
        /// </summary>
        private void Canvas_FocusArea_MouseLeave(object sender, MouseEventArgs e)
        {
            if (IsCanvasFocus == true)
            {
                NoFocusBorder = true;

                IsCanvasFocus = false;
                CanvasStartPoint = new Point(0, 0);
                Border_Focus.Width = Border_Focus.Height = 0;
                Border_Focus.BorderThickness = new Thickness(0);
            }
        }

        /// <summary>
        /// Rebuilds the number range from the checked boxes: their show numbers are sorted, the
        /// lowest becomes SNumber_Start and the text, the highest SNumber_End, so checked numbers
        /// 5, 2 and 9 give text "2" and tag "Number 2 ~ 9"; with nothing checked, start, end and
        /// the text box keep their old values.
        /// </summary>
        private void ParseUserItemRange()
        {
            List_SNumber.Clear();
            int SNumber = 0;
            for (int i = 0; i < CSyncData.List_BindingData_UserItem.Count; i++)
            {
                if (List_CheckBox_UserItem[i].IsChecked.Value == true)
                {
                    SNumber = CSyncData.List_BindingData_UserItem[i].ItemShowIndex;
                    List_SNumber.Add(SNumber);
                    List_SNumber.Sort();
                    SNumber_Start = List_SNumber[0];
                    SNumber_End = List_SNumber[List_SNumber.Count - 1];
                    TextBox_SNumber.Text = SNumber_Start.ToString();
                    TextBox_SNumber.Tag = "Number " + SNumber_Start.ToString() + " ~ " + SNumber_End.ToString();
                }
            }
        }

        /// <summary>
        /// Turns the band into a selection: every box whose cell lies in the band's covered column
        /// and row range is checked and every other box is unchecked, then the first hit in list
        /// order supplies the style and colour shown in the panel.
        /// </summary>
        private void ParseFocusRange()
        {
            IsCanvasFocus = false;
            NoFocusBorder = true;
            
            // A band with no size (NaN before first use, 0 after a reset) tests no cells.
            if (Border_Focus.Width > 0 || Border_Focus.Height > 0)
            {
                // The covered range is inclusive on both ends, e.g. a band at left 100 with width
                // 300 spans columns floor(100/190) = 0 through floor(400/190) = 2.
                int RangeLeft = Convert.ToInt32(Math.Floor(Border_Focus.Margin.Left / UserItemSizeW));
                int RangeTop = Convert.ToInt32(Math.Floor(Border_Focus.Margin.Top / UserItemSizeH));
                int RangeRight = Convert.ToInt32(Math.Floor((Border_Focus.Margin.Left + Border_Focus.Width) / UserItemSizeW));
                int RangeBottom = Convert.ToInt32(Math.Floor((Border_Focus.Margin.Top + Border_Focus.Height) / UserItemSizeH));
                int FocusItemStyle = -1;
                int CurGridCol = -1;
                int CurGridRow = -1;

                for (int i = 0; i < CSyncData.List_BindingData_UserItem.Count; i++)
                {
                    CurGridCol = CSyncData.List_BindingData_UserItem[i].ItemPosIndex % CSyncData.GridCols_I;
                    // Integer division here gives the row directly, matching the layout used when
                    // boxes are placed.
                    CurGridRow = CSyncData.List_BindingData_UserItem[i].ItemPosIndex / CSyncData.GridCols_I;
                    if (CurGridCol >= RangeLeft &&
                        CurGridCol <= RangeRight &&
                        CurGridRow >= RangeTop &&
                        CurGridRow <= RangeBottom)
                    {
                        if (FocusItemStyle == -1)
                            FocusItemStyle = i;
                        // Any hit marks the selection as focused, so Apply then restyles only the
                        // checked boxes.
                        NoFocusBorder = false;
                        // Setting IsChecked raises the box's Checked or Unchecked handler, which
                        // may run ParseUserItemRange again; the explicit call below settles the
                        // final range either way.
                        List_CheckBox_UserItem[i].IsChecked = true;
                    }
                    else
                    {
                        List_CheckBox_UserItem[i].IsChecked = false;
                    }
                }

                ParseUserItemRange();

                if (FocusItemStyle > -1)
                {
                    // The type test guards the cast in case the child at that style index is not a
                    // radio button.
                    if (StackPanel_RadioButton_Style.Children[CSyncData.List_BindingData_UserItem[FocusItemStyle].ItemStyleIndex] is RadioButton)
                    {
                        (StackPanel_RadioButton_Style.Children[CSyncData.List_BindingData_UserItem[FocusItemStyle].ItemStyleIndex] as RadioButton).IsChecked = true;
                    }

                    Rectangle_Original.Fill = new SolidColorBrush(Color.FromRgb(CSyncData.List_BindingData_UserItem[FocusItemStyle].ItemColor[(int)BindingData_UserItem_ItemColor.R], CSyncData.List_BindingData_UserItem[FocusItemStyle].ItemColor[(int)BindingData_UserItem_ItemColor.G], CSyncData.List_BindingData_UserItem[FocusItemStyle].ItemColor[(int)BindingData_UserItem_ItemColor.B]));
                    TextBox_ColorR.Text = CSyncData.List_BindingData_UserItem[FocusItemStyle].ItemColor[(int)BindingData_UserItem_ItemColor.R].ToString();
                    TextBox_ColorG.Text = CSyncData.List_BindingData_UserItem[FocusItemStyle].ItemColor[(int)BindingData_UserItem_ItemColor.G].ToString();
                    TextBox_ColorB.Text = CSyncData.List_BindingData_UserItem[FocusItemStyle].ItemColor[(int)BindingData_UserItem_ItemColor.B].ToString();                   
                }

                UC_ColorPalette.Image_ColorPlate_Cur.IsEnabled = false;
            }

            // The band is collapsed and hidden whether or not it selected anything.
            CanvasStartPoint = new Point(0, 0);
            Border_Focus.Width = Border_Focus.Height = 0;
            Border_Focus.BorderThickness = new Thickness(0);
        }

        /// <summary>
        /// Closes the remove popup and clears its labels; when given an address it also drops that
        /// host's entries from CSyncData.List_SyncHostInfo.
        /// </summary>
        private void CancelRemoveUserItem(string In_IP = "")
        {
            CSyncData.List_SyncHostInfo.RemoveAll(x => x.HostIP.Equals(In_IP));
            Label_RemoveUserItem_Name.Content = Label_RemoveUserItem_HostIP.Content = "";
            Border_RemoveUserITem.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Arms Apply on press; the release handler acts only while CheckApply is still true, and
        /// leaving the button disarms it, so releasing elsewhere cancels.
        /// </summary>
        private void Polygon_Apply_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image_Apply.Source = (ImageSource)FindResource("PNG_Apply_Down");
            CheckApply = true;
        }

        private void Polygon_Apply_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Image_Apply.Source = (ImageSource)FindResource("PNG_Apply_Default");

            // An empty number box is refilled with the range start before applying.
            if (TextBox_SNumber.Text.Length == 0)
                TextBox_SNumber.Text= SNumber_Start.ToString();
            if (CheckApply == true)
            {
                CSyncUI.SetMouseCursor(true);
                Rectangle_Target.Fill = Rectangle_Original.Fill;

                // Each affected box gets a record from TransferBindingData with the chosen style,
                // a colour and preview flags, and the record replaces the list entry and the box's
                // DataContext.
                for (int i = 0; i < List_CheckBox_UserItem.Count; i++)
                {
                    if(NoFocusBorder || List_CheckBox_UserItem[i].IsChecked.Value == true)
                    {
                        BindingData_Target = CSyncData.TransferBindingData(CSyncData.List_BindingData_UserItem[i]);
                        BindingData_Target.ItemStyleIndex = CSyncData.SelectStyleIndex;
                        BindingData_Target.ItemRectStyle = CSyncData.ItemStyles[CSyncData.SelectStyleIndex];

                        // The Off style always uses translucent black, alpha 102, ignoring the
                        // palette; other styles use the palette colour fully opaque, and ItemColor
                        // stores the same four bytes in the A, R, G, B order passed to FromArgb.
                        if (CSyncData.SelectStyleIndex == (int)EnumPowerPointStyle.StyleI_Off)
                        {
                            BindingData_Target.ItemBrush = new SolidColorBrush(Color.FromArgb(102, 0, 0, 0));
                            BindingData_Target.ItemColor = new byte[] { 102, 0, 0, 0 };
                        }
                        else
                        {
                            BindingData_Target.ItemBrush = new SolidColorBrush(Color.FromArgb(255, UC_ColorPalette.Array_ColorValue[0], UC_ColorPalette.Array_ColorValue[1], UC_ColorPalette.Array_ColorValue[2]));
                            BindingData_Target.ItemColor = new byte[] { 255, UC_ColorPalette.Array_ColorValue[0], UC_ColorPalette.Array_ColorValue[1], UC_ColorPalette.Array_ColorValue[2] };
                        }

                        BindingData_Target.ItemSyncStatus = 1;
                        BindingData_Target.ItemPreview = true;

                        CSyncData.List_BindingData_UserItem[i] = BindingData_Target;
                        // Tag goes to "Stop" and, except for the PositionSpotlight style, straight
                        // to "Start"; for spotlight boxes Update_MarqueeEffect performs that Stop
                        // then Start pair later, box by box.
                        List_CheckBox_UserItem[i].Tag = "Stop";
                        List_CheckBox_UserItem[i].DataContext = CSyncData.List_BindingData_UserItem[i];

                        if (CSyncData.SelectStyleIndex != (int)EnumPowerPointStyle.StyleI_PositionSpotlight)
                            List_CheckBox_UserItem[i].Tag = "Start";
                    }

                    // Every box is unchecked after applying; the first box that actually changes
                    // raises Unchecked while CheckApply is true, which clears the flag instead of
                    // recomputing the range.
                    List_CheckBox_UserItem[i].IsChecked = false;
                }

                NoFocusBorder = true;

                // Starts the TSCheckSync thread through CSyncControl once all boxes are updated.
                CSyncControl.ControlThread(EnumThreaType.TSCheckSync, true);
            }
        }

        private void Polygon_Apply_MouseEnter(object sender, MouseEventArgs e)
        {
            Image_Apply.Source = (ImageSource)FindResource("PNG_Apply_Over");
        }

        private void Polygon_Apply_MouseLeave(object sender, MouseEventArgs e)
        {
            Image_Apply.Source = (ImageSource)FindResource("PNG_Apply_Default");
            CheckApply = false;
        }

        /// <summary>
        /// The radio button's Tag holds the style index; Off and Rainbow lock the colour inputs
        /// behind a mask, and only PositionSpotlight shows the number input, collapsed when the
        /// range holds a single number.
        /// </summary>
        private void RadioButton_Style_Checked(object sender, RoutedEventArgs e)
        {
            Polygon_Apply.IsEnabled = true;

            CSyncData.SelectStyleIndex = Convert.ToInt16((sender as RadioButton).Tag);

            if (CSyncData.SelectStyleIndex == (int)EnumPowerPointStyle.StyleI_Off || CSyncData.SelectStyleIndex == (int)EnumPowerPointStyle.StyleI_Rainbow)
            {
                UC_ColorPalette.IsEnabled = TextBox_ColorR.IsEnabled = TextBox_ColorG.IsEnabled = TextBox_ColorB.IsEnabled = false;
                Rectangle_Color_Mask.Visibility = Visibility.Visible;
            }
            else
            {
                UC_ColorPalette.IsEnabled = TextBox_ColorR.IsEnabled = TextBox_ColorG.IsEnabled = TextBox_ColorB.IsEnabled = true;
                Rectangle_Color_Mask.Visibility = Visibility.Hidden;
            }

            if (CSyncData.SelectStyleIndex == (int)EnumPowerPointStyle.StyleI_PositionSpotlight)
                Label_SNumber.Visibility = TextBox_SNumber.Visibility = (SNumber_Start == SNumber_End) ? Visibility.Collapsed : Visibility.Visible;
            else
            {
                Label_SNumber.Visibility = Visibility.Hidden;
                TextBox_SNumber.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Only digit keys from either row, Backspace, Delete and the left and right arrows reach
        /// the number box; every other key is swallowed.
        /// </summary>
        private void TextBox_SNumber_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key < Key.D0 || e.Key > Key.D9) &&
                (e.Key < Key.NumPad0 || e.Key > Key.NumPad9) &&
                (e.Key != Key.Back && e.Key != Key.Delete && e.Key != Key.Left && e.Key != Key.Right))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Clamps the typed number into SNumber_Start to SNumber_End; writing the clamped text
        /// raises this handler again, which stores the clamped value, e.g. with range 2 ~ 9 typing
        /// 12 stores 12, rewrites the text to "9" and then stores 9.
        /// </summary>
        private void TextBox_SNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            int InputSNumber;
            // Empty or unparsable text disables Apply, so a spotlight run cannot start without a
            // number.
            if (string.IsNullOrWhiteSpace((sender as TextBox).Text) || !int.TryParse((sender as TextBox).Text, out InputSNumber))
                Polygon_Apply.IsEnabled = false;
            else
            {
                CSyncData.CurrentSNumber = InputSNumber;

                if (CSyncData.CurrentSNumber <= SNumber_Start)
                    TextBox_SNumber.Text = SNumber_Start.ToString();
                else if (CSyncData.CurrentSNumber >= SNumber_End)
                    TextBox_SNumber.Text = SNumber_End.ToString();

                Polygon_Apply.IsEnabled = true;
            }
        }

        /// <summary>
        /// Same key filter as the number box; any key press also disables the palette cursor image
        /// so the typed value takes over.
        /// </summary>
        private void TextBox_Color_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            UC_ColorPalette.Image_ColorPlate_Cur.IsEnabled = false;

            if ((e.Key < Key.D0 || e.Key > Key.D9) &&
                (e.Key < Key.NumPad0 || e.Key > Key.NumPad9) &&
                (e.Key != Key.Back && e.Key != Key.Delete && e.Key != Key.Left && e.Key != Key.Right))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Text changes are ignored while UC_ColorPalette.ColorPalette_Focus is true, so values
        /// written into the boxes while the palette has focus are not sent back into the palette.
        /// </summary>
        private void TextBox_Color_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (UC_ColorPalette.ColorPalette_Focus == false)
            {
                int Target = 0;
                if (int.TryParse((sender as TextBox).Text, out Target))
                {
                    // Values above 255 are clamped and the text rewritten, which raises this
                    // handler again with "255"; the upper clamp keeps the byte cast in range.
                    if(Target > 255)
                    {
                        Target = 255;
                        (sender as TextBox).Text = "255";
                    }

                    // The channel is chosen by the text box's name, so the three boxes must keep
                    // these names for their values to be stored.
                    switch ((sender as TextBox).Name)
                    {
                        case "TextBox_ColorR":
                            ColorValueR = (byte)Target;
                            break;
                        case "TextBox_ColorG":
                            ColorValueG = (byte)Target;
                            break;
                        case "TextBox_ColorB":
                            ColorValueB = (byte)Target;
                            break;
                    }

                    UC_ColorPalette.SetRGBValue(ColorValueR, ColorValueG, ColorValueB);
                }
            }
        }

        /// <summary>
        /// An empty colour box is set to "0" when it loses focus, which through TextChanged also
        /// stores 0 for that channel.
        /// </summary>
        private void TextBox_Color_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace((sender as TextBox).Text))
                (sender as TextBox).Text = "0";
        }

        /// <summary>
        /// Builds the empty grid: sizes both canvases, places the rubber band border, loads item
        /// styles, allocates the occupancy lists, and selects the Clear style.
        /// </summary>
        private void Init_UserItem_Zone()
        {
            Canvas_UsersArea.Children.Clear();

            // The users canvas is cols x 190 by rows x 181; the focus canvas adds a 20-unit margin
            // on each side so a band can start just outside the boxes.
            Canvas_UsersArea.Width = CSyncData.GridCols_I * UserItemSizeW;
            Canvas_UsersArea.Height = CSyncData.GridRows_I * UserItemSizeH;

            Canvas_FocusArea.Width = Canvas_UsersArea.Width + UserItemMarginL * 2;
            Canvas_FocusArea.Height = Canvas_UsersArea.Height + UserItemMarginT * 2;

            // Grids up to 13 columns or 5 rows use a fixed size, 2470 = 13 x 190 wide and 905 = 5
            // x 181 high plus the 20-unit margins, and turn that scroll bar off; larger grids
            // scroll.
            if (CSyncData.GridCols_I <= 13)
            {
                ScrollViewer_Clients.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;

                Canvas_FocusArea.Width = 2490;
                Canvas_UsersArea.Width = 2470;
            }
            else
                ScrollViewer_Clients.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;

            if (CSyncData.GridRows_I <= 5)
            {
                ScrollViewer_Clients.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

                Canvas_FocusArea.Height = 925;
                Canvas_UsersArea.Height = 905;
            }
            else
                ScrollViewer_Clients.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;

            Border_Focus.BorderBrush = Brushes.Red;
            Border_Focus.BorderThickness = new Thickness(0);
            Border_Focus.Margin = new Thickness(0);

            // The band border is added first and lives on the same canvas as the boxes, so its
            // margin uses the same coordinates as the cell arithmetic.
            Canvas_UsersArea.Children.Add(Border_Focus);

            // Each style is looked up by its name; a name without a resource leaves null in
            // CSyncData.ItemStyles for that index.
            for (int i = 0; i < CSyncData.ItemStylesName.Length; i++)
                CSyncData.ItemStyles[i] = TryFindResource(CSyncData.ItemStylesName[i]) as Style;

            // Fresh all-false lists sized to GridTotals mean no cell or number is taken until
            // UpdateUserList assigns them.
            Bool_GridUsing = new bool[CSyncData.GridTotals].ToList<bool>();
            Bool_ShowIndexUsing = new bool[CSyncData.GridTotals].ToList<bool>();

            // Checking the Clear radio button runs RadioButton_Style_Checked, which sets the
            // starting style index and the colour input state.
            RadioButton_Style_Clear.IsChecked = true;
            UC_ColorPalette.SetFeedBackUI(Rectangle_Original, TextBox_ColorR, TextBox_ColorG, TextBox_ColorB);
        }

        /// <summary>
        /// Reconciles the boxes with CSyncData.List_SyncUser_Buffer on the UI thread, so it may be
        /// called from any thread: new users get a box, known users get a refreshed network flag,
        /// and boxes whose user is gone are removed.
        /// </summary>
        internal void UpdateUserList()
        {
            Canvas_UsersArea.Dispatcher.BeginInvoke((Action)(() =>
            {
                int TargetIndex = -1;
                int TargetShowIndex = -1;

                // 重設List_CheckBox_UserItem的Tag
                for (int i = 0; i < List_CheckBox_UserItem.Count; i++)
                    List_CheckBox_UserItem[i].Tag = "";

                // 先針對人數作資料層的檢查（可減少UI刷新）
                for (int i = 0; i < CSyncData.List_SyncUser_Buffer.Count; i++)
                {
                    // 檢查是否有該元件
                    TargetIndex = CSyncData.List_BindingData_UserItem.FindIndex(x => x.ItemID.Equals(CSyncData.List_SyncUser_Buffer[i].ID));
                    // A new user takes the first free grid cell and the first free number slot,
                    // e.g. number flags [true, false, true] give show number 2; if either runs out
                    // the user gets no box this pass.
                    if (TargetIndex == -1)                                                              // 屬於新客戶端
                    {
                        TargetIndex = Bool_GridUsing.FindIndex(x => x == false);                        // 找出GridUsing為格線準備的資訊
                        TargetShowIndex = Bool_ShowIndexUsing.FindIndex(x => x == false);               // 找出ShowIndexUsing為編號準備的資訊
                        if (TargetIndex > -1 && TargetShowIndex > -1)
                        {
                            Bool_GridUsing[TargetIndex] = true;
                            Bool_ShowIndexUsing[TargetShowIndex] = true;

                            BindingData_Target = new BindingData_UserItem();
                            BindingData_Target.ItemID = CSyncData.List_SyncUser_Buffer[i].ID;
                            BindingData_Target.ItemHostIP = CSyncData.List_SyncUser_Buffer[i].HostIP;
                            BindingData_Target.ItemPosIndex = TargetIndex;
                            BindingData_Target.ItemShowIndex = TargetShowIndex + 1;
                            BindingData_Target.ItemStyleIndex = 0;
                            BindingData_Target.ItemRectStyle = CSyncData.ItemStyles[0];
                            BindingData_Target.ItemBrush = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                            // New boxes start with style 0 and red, stored as A, R, G, B bytes to
                            // match the brush.
                            BindingData_Target.ItemColor = new byte[] { 255, 255, 0, 0 };
                            BindingData_Target.ItemSyncStatus = 0;
                            // The network warning on a box shows when the user's round trip time
                            // exceeds CSyncData.RoundtripMaxTime.
                            BindingData_Target.ItemNetworkError = CSyncData.List_SyncUser_Buffer[i].RoundtripTime > CSyncData.RoundtripMaxTime ? Visibility.Visible : Visibility.Hidden;
                            BindingData_Target.ItemPreview = false;

                            CheckBox Target = new CheckBox();
                            // The right-click handler finds the user again through this
                            // "CheckBox_" + ID name, so the two formats must stay the same.
                            Target.Name = "CheckBox_" + CSyncData.List_SyncUser_Buffer[i].ID;
                            Target.Content = TargetShowIndex + 1;
                            Target.Style = FindResource("Style_CheckBox_UserItem") as Style;
                            Target.Margin = new Thickness(TargetIndex % CSyncData.GridCols_I * UserItemSizeW, Math.Floor(TargetIndex / CSyncData.GridCols_D) * UserItemSizeH, 0, 0);
                            Target.DataContext = BindingData_Target;
                            Target.Tag = "Updated";

                            Target.PreviewMouseLeftButtonDown += CheckBox_UserItem_PreviewMouseLeftButtonDown;
                            Target.PreviewMouseMove += CheckBox_UserItem_PreviewMouseMove;
                            Target.PreviewMouseLeftButtonUp += CheckBox_UserItem_PreviewMouseLeftButtonUp;
                            Target.PreviewMouseRightButtonUp += CheckBox_UserItem_PreviewMouseRightButtonUp;
                            Target.Checked += CheckBox_UserItem_Checked;
                            Target.Unchecked += CheckBox_UserItem_UnChecked;

                            // Both lists are appended together so the new box and its record share
                            // an index.
                            CSyncData.List_BindingData_UserItem.Add(BindingData_Target);
                            List_CheckBox_UserItem.Add(Target);
                            Canvas_UsersArea.Children.Add(List_CheckBox_UserItem[List_CheckBox_UserItem.Count - 1]);
                        }
                    }
                    else
                    {
                        List_CheckBox_UserItem[TargetIndex].Tag = "Updated";
                        // Known users keep their cell, number and style; only the network warning
                        // is refreshed, and the fresh record becomes the DataContext.
                        BindingData_Target = CSyncData.TransferBindingData(CSyncData.List_BindingData_UserItem[TargetIndex]);
                        BindingData_Target.ItemNetworkError = CSyncData.List_SyncUser_Buffer[i].RoundtripTime > CSyncData.RoundtripMaxTime ? Visibility.Visible : Visibility.Hidden;
                        List_CheckBox_UserItem[TargetIndex].DataContext = BindingData_Target;
                    }
                }

                // 處理流失的客戶端
                for (int i = 0; i < CSyncData.List_BindingData_UserItem.Count; i++)
                {
                    // A box whose ID no longer appears in the buffer frees its cell and number
                    // slot and is removed from the canvas and both lists; i is stepped back so the
                    // entry shifted into this index is still checked.
                    if (CSyncData.List_SyncUser_Buffer.FindIndex(x => x.ID.Equals(CSyncData.List_BindingData_UserItem[i].ItemID)) == -1)
                    {
                        Bool_GridUsing[CSyncData.List_BindingData_UserItem[i].ItemPosIndex] = false;
                        Bool_ShowIndexUsing[CSyncData.List_BindingData_UserItem[i].ItemShowIndex - 1] = false;
                        Canvas_UsersArea.Children.Remove(List_CheckBox_UserItem[i]);
                        List_CheckBox_UserItem.RemoveAt(i);
                        CSyncData.List_BindingData_UserItem.RemoveAt(i);
                        i--;
                    }
                }

                // The window-wide alert shows when any buffered user is over the round trip limit.
                Show_AlertNetwork(CSyncData.List_SyncUser_Buffer.FindIndex(x => x.RoundtripTime > CSyncData.RoundtripMaxTime) > -1 ? true : false);

                // Without a selection, the number range covers every box, from 1 to the box count.
                if (NoFocusBorder)
                {
                    SNumber_Start = 1;
                    SNumber_End = CSyncData.List_BindingData_UserItem.Count;
                    TextBox_SNumber.Tag = "Number " + 1 + " ~ " + SNumber_End;
                }
            }));
        }

        private void CheckBox_UserItem_Checked(object sender, RoutedEventArgs e)
        {
            ParseUserItemRange();
        }

        /// <summary>
        /// The first uncheck after Apply clears the CheckApply flag instead of recomputing; any
        /// other uncheck rebuilds the number range.
        /// </summary>
        private void CheckBox_UserItem_UnChecked(object sender, RoutedEventArgs e)
        {
            if (CheckApply == true)
                CheckApply = false;
            else
                ParseUserItemRange();
        }

        /// <summary>
        /// Marshals the visibility change to the UI thread, so callers on other threads can use it.
        /// </summary>
        internal void Show_AlertNetwork(bool In_ShowStatus)
        {
            Canvas_ConnectionAlert.Dispatcher.BeginInvoke((Action)(() =>
            {
                Canvas_ConnectionAlert.Visibility = In_ShowStatus ? Visibility.Visible : Visibility.Collapsed;
            }));
        }

        /// <summary>
        /// Sleeps on the calling thread for the given milliseconds before posting to the UI thread,
        /// so it must not be called on the UI thread or the window stops responding for that time.
        /// </summary>
        internal void Update_MarqueeEffect(int In_SyncDelayTime, string In_ID)
        {
            Thread.Sleep(In_SyncDelayTime);
            Canvas_UsersArea.Dispatcher.BeginInvoke((Action)(() =>
            {
                int TargetIndex;
                // Only while the running style is PositionSpotlight is the box with the given ID
                // found and its Tag set to "Stop" then "Start".
                if (CSyncControl.RunStyleIndex == (int)EnumPowerPointStyle.StyleI_PositionSpotlight)
                {
                    TargetIndex = CSyncData.List_BindingData_UserItem.FindIndex(x => x.ItemID.Equals(In_ID));
                    if (TargetIndex > -1)
                    {
                        List_CheckBox_UserItem[TargetIndex].Tag = "Stop";
                        List_CheckBox_UserItem[TargetIndex].Tag = "Start";
                    }
                }
            }));
        }
    }
}
