/*
 * Builds and shows a framed garage model by passing command strings to SC.ss_command.
 * InitializeStructures sets default dimensions and four empty walls. FrameGarage clears the
 * drawing and rebuilds the foundation, the framing of every wall and the roof framing. UI handlers
 * gather edits into the Pending_ fields, and Apply_Click commits them, then reframes the whole
 * garage or only the roof. The static dimension fields are shared with the nested OPENING class.
 * FrameOneWall sets per-wall state (tm, tm_inv, end, sw1, sw2, front_or_rear_wall,
 * CurrentWallName) that its helpers read, so walls are framed one at a time; separate 2D screens
 * show one wall's elevation, where openings are added or removed, or a roof plan.
 */
namespace Garage
{
   using System;
   using System.Collections.Generic;
   using System.Windows.Controls;
   using System.Windows;
   using System.Windows.Input;
   using SilverSharp;

   /// <summary>
   /// Interaction logic for Window1.xaml
   /// </summary>

   public partial class Window1 : Window
   {
      /// <summary>
      /// Record whether the siding and roofing solids exist. Apply_Click and the toggle handlers
      /// check them before removing or adding those solids, and HandleNavigationContext uses them
      /// to set the toggle buttons and to disable Explode while either one is present.
      /// </summary>
      public static bool SidingApplied = false;
      public static bool RoofingApplied = false;

      /// <summary>
      /// Model dimensions in inches. All are zero until InitializeStructures assigns the defaults
      /// (192 wide, 240 deep, 96 high walls, 3.5 thick, 30 degree pitch). They are static so the
      /// nested OPENING class can read WallHeight, and Apply_Click changes them only from the
      /// Pending_ copies.
      /// </summary>
      public static double GarageWidth = 0;
      public static double GarageDepth = 0;
      public static double GarageHeight = 0;
      public static double WallThickness = 0;
      public static double WallHeight = 0;
      public static double StudSpacing = 0;
      public static double RafterWidth = 0;
      public static double GableOverhang = 0;
      public static double EaveOverhang = 0;
      public static double Pitch = 0;

      /// <summary>
      /// Distance the foundation is swept below ground (y = 0) in CreateFoundation.
      /// </summary>
      public static double FoundationHeight = 6;

      /// <summary>
      /// Fixed lumber section sizes in inches used by the wall framing geometry. For example, a
      /// stud runs from BottomPlateThickness (1.5) up to WallHeight less two TopPlateThickness (96
      /// - 3 = 93).
      /// </summary>
      public static double TopPlateThickness = 1.5;
      public static double StudThickness = 1.5;
      public static double BottomPlateThickness = 1.5;
      /// <summary>
      /// Scratch x offset that PutStudPolygons updates while laying out studs. FrameGableOverhang
      /// declares its own local with the same name.
      /// </summary>
      public static double displacement;
      /// <summary>
      /// Vertical size of a window sill. GetFramedPoints sets the jack stud tops a gap plus
      /// SillHeight below the window bottom, and GetHoleRect adds SillHeight back to find the hole
      /// bottom.
      /// </summary>
      public static double SillHeight = 3.5;
      public static double JackStudThickness = 1.5;

      /// <summary>
      /// Roof member sizes in inches. RafterSpacing is the distance between neighbouring common
      /// rafter pairs, and together with half a rafter thickness it gives the 16.75 inset of the
      /// first pair in FrameCommonRafters.
      /// </summary>
      public static double RidgeThickness = 1.5;
      public static double RidgeWidth = 9.25;
      public static double FasciaThickness = 1.5;
      public static double FasciaWidth = 5.5;
      public static double RafterBlockingWidth = 7.25;
      public static double RafterBlockingThickness = 1.5;
      public static double RafterSpacing = 16;
      public static double RafterThickness = 1.5;
      public static double GableWidth = 3.5;
      public static double GableThickness = 1.5;
      public static double RafterHangerWidth = 3.5;
      /// <summary>
      /// Length of the splice board centred on a two-piece ceiling tie. It is used only when X_Span
      /// exceeds span_threshold.
      /// </summary>
      public static double SpliceLength = 36;
      /// <summary>
      /// Per-type framing sizes copied into each OPENING when it is constructed, so a later change
      /// here does not affect openings that already exist. Car doors get 3.5 kings and trimmers
      /// with a 7.25 header; doors and windows get 1.5 and 3.5.
      /// </summary>
      public static double WindowKingThickness = 1.5;
      public static double WindowTrimmerThickness = 1.5;
      public static double WindowHeaderHeight = 3.5;
      public static double DoorKingThickness = 1.5;
      public static double DoorTrimmerThickness = 1.5;
      public static double DoorHeaderHeight = 3.5;
      public static double CarDoorKingThickness = 3.5;
      public static double CarDoorTrimmerThickness = 3.5;
      public static double CarDoorHeaderHeight = 7.25;

      /// <summary>
      /// Any ViewOf other than Garage is a 2D screen. In those views the render choices, mouse
      /// orbiting, arrow keys and garage data area are disabled.
      /// </summary>
      public enum ViewOf { Garage = 1, FrontWall, RearWall, LeftWall, RightWall, Roof };
      public enum RenderTypes { Wireframe = 1, Hiddenline, Flathide, Fullhide };
      public enum OpeningType { DOOR = 1, CARDOOR, WINDOW };
      /// <summary>
      /// The order Front, Right, Rear, Left matches the order InitializeStructures adds the walls,
      /// and wall_after depends on that order to find each wall's next corner.
      /// </summary>
      public enum WallID { Front = 1, Right, Rear, Left };

      /// <summary>
      /// One wall: its ID, its start corner pt on the ground, and the openings cut into it. The
      /// wall runs from pt to the pt of the next wall in Walls, and opening locations are measured
      /// along that direction.
      /// </summary>
      public class WALL
      {
         public WallID ID;
         public SS_XYZ pt = new SS_XYZ();
         public System.Collections.Generic.List<OPENING> Openings = new
                                                System.Collections.Generic.List<OPENING>();
         public WALL() {}
      };

      /// <summary>
      /// A door, car door or window in a wall. location is the distance along the wall to the
      /// opening's left edge. The rough opening reaches left_right_gap beyond each side and
      /// top_bottom_gap above and below, and trimmer then king studs frame it outside that. The
      /// methods give the framing outline, its rectangle, the hole rectangle in wall-local inches,
      /// and 2D hit tests of both.
      /// </summary>
      public class OPENING
      {
         public OpeningType type;
         public double above_ground;
         public double top_bottom_gap;
         public double height;
         public double header_height;
         public double location;
         public double left_right_gap;
         public double trimmer_thickness;
         public double king_thickness;
         public double width;

         /// <summary>
         /// Takes the size and position from the arguments and the per-type fields from Window1's
         /// static sizes. Doors and car doors start at the ground; windows default to 30 above it,
         /// which InsertWindow_Click replaces with the chosen sill height.
         /// </summary>
         public OPENING (OpeningType oType, double oWidth, double oHeight, double oLocation)
         {
            type = oType;                                // DOOR, CARDOOR, WINDOW
            top_bottom_gap =    0.5;
            height =            oHeight;
            location =          oLocation;
            left_right_gap =    0.5;
            width =             oWidth;
            switch (oType)
            {
            case OpeningType.DOOR:
               above_ground =      0;
               header_height =     DoorHeaderHeight;
               trimmer_thickness = DoorTrimmerThickness;
               king_thickness =    DoorKingThickness;
            break;
            case OpeningType.CARDOOR:
               above_ground =      0;
               header_height =     CarDoorHeaderHeight;
               trimmer_thickness = CarDoorTrimmerThickness;
               king_thickness =    CarDoorKingThickness;
            break;
            case OpeningType.WINDOW:
               above_ground =      30;
               header_height =     WindowHeaderHeight;
               trimmer_thickness = WindowTrimmerThickness;
               king_thickness =    WindowKingThickness;
            break;
            }
         }

         /// <summary>
         /// Copies every field into a separate OPENING, so the copy can be edited without changing
         /// rhs.
         /// </summary>
         public OPENING (OPENING rhs)
         {
            type =                rhs.type;
            above_ground =        rhs.above_ground;
            top_bottom_gap =      rhs.top_bottom_gap;
            height =              rhs.height;
            header_height =       rhs.header_height;
            location =            rhs.location;
            left_right_gap =      rhs.left_right_gap;
            trimmer_thickness =   rhs.trimmer_thickness;
            king_thickness =      rhs.king_thickness;
            width =               rhs.width;
         }

      /// <summary>
      /// Returns the integer bounding box of the SC.w_to_p results, skipping any point for which
      /// that call returns false. With no point kept it returns false and an empty Rect. The Rect's
      /// y is the smallest yy and its height the spread: kept results (10,40) and (30,25) give x
      /// 10, y 25, width 20, height 15.
      /// </summary>
      public bool GetPtsRect2D (SS_XYZ[] pts, out System.Windows.Rect oRect)
         {
            int xx, yy;
            bool nothing = true;
            int left = 0;
            int right = left;
            int bottom = left;
            int top = left;

            foreach (SS_XYZ p in pts)
            {
               if (SC.w_to_p (p, out xx, out yy))
               {
                  // The first kept point seeds all four bounds; later points can only widen them.
                  if (nothing)
                  {
                     left = right = xx;
                     bottom = top = yy;
                     nothing = false;
                  }
                  else
                  {
                     // An else-if is enough here because once seeded, left <= right, so no single
                     // point can be both left of left and right of right; the same holds for the y
                     // pair.
                     if (xx < left)
                           left = xx;
                     else if (xx > right)
                           right = xx;
                     if (yy < bottom)
                           bottom = yy;
                     else if (yy > top)
                           top = yy;
                  }
               }
            }

            if (!nothing)
               oRect = new System.Windows.Rect (left, bottom, right - left, top - bottom);
            else
               oRect = new System.Windows.Rect();

            return (!nothing);
         }

         /// <summary>
         /// Derives the rough opening from the framing outline: inside both trimmers horizontally,
         /// below the header, and for a window above the sill. Take a window at location 50, width
         /// 36, height 48, above_ground 30, with 1.5 trimmers and a 3.5 header. The hole spans x
         /// 49.5 to 86.5 and y 29.5 to 78.5, which is the opening plus the 0.5 gap on every side.
         /// Doors reach down to 0.
         /// </summary>
         public void GetHoleRect (out System.Windows.Rect r)
         {
            double left, right, bottom, top;
            SS_XYZ[] framedPts;

            GetFramedPoints (out framedPts);

            // Points 3 and 4 are the left and right ends of the header top, so stepping in by one
            // trimmer thickness lands on the gap edges.
            left = framedPts[3].x + trimmer_thickness;
            right = framedPts[4].x - trimmer_thickness;
            top = framedPts[3].y - header_height;
            if (type == OpeningType.WINDOW)
            {
               // Point 9 is the top of the right jack stud, and the sill sits on top of it.
               bottom = framedPts[9].y + SillHeight;
            }
            else
            {
               bottom = 0;
            }
            r = new System.Windows.Rect (left, bottom, Math.Abs(right-left), Math.Abs(top-bottom));
         }

         /// <summary>
         /// Rectangle enclosing all of the opening's framing. It runs from the outer face of the
         /// left king stud to that of the right one, and from under the double top plate
         /// (WallHeight - 3) down to the bottom plate top for windows or the ground for doors. The
         /// example window gives x 46.5 to 89.5 and y 1.5 to 93.
         /// </summary>
         public void GetFramedRect (out System.Windows.Rect r)
         {
            double left, right, bottom, top;

            left = location - left_right_gap - trimmer_thickness - king_thickness;
            right = location + width + left_right_gap + trimmer_thickness + king_thickness;
            top = WallHeight - 2 * TopPlateThickness;
            if (type == OpeningType.WINDOW)
               bottom = BottomPlateThickness;
            else
               bottom = 0;

            r = new System.Windows.Rect (left, bottom, Math.Abs(right-left), Math.Abs(top-bottom));
         }

         /// <summary>
         /// Replaces a wall-local rectangle with the 2D bounding box of its four corners, as
         /// computed by GetPtsRect2D; if no corner is kept, r becomes empty. In a
         /// System.Windows.Rect, Top is Y and Bottom is Y + Height, so with these y-up values Top
         /// holds the lower edge. The four corners are the same either way, so the box is
         /// unaffected.
         /// </summary>
         public void RectTo2D (ref System.Windows.Rect r)
         {
            SS_XYZ[] points = new SS_XYZ [4];

            points[0].x = r.Left;
            points[0].y = r.Bottom;
            points[1].x = r.Right;
            points[1].y = r.Bottom;
            points[2].x = r.Right;
            points[2].y = r.Top;
            points[3].x = r.Left;
            points[3].y = r.Top;
            GetPtsRect2D (points, out r);
         }

         /// <summary>
         /// Hit test of a point against the framed rectangle after RectTo2D; HoleContains does the
         /// same for the hole. xpos and ypos must be in the same integer coordinates that SC.w_to_p
         /// writes out.
         /// </summary>
         public bool FrameContains (double xpos, double ypos)
         {
            System.Windows.Rect r;

            GetFramedRect (out r);
            RectTo2D (ref r);
            return (r.Contains (xpos, ypos));
         }

         public bool HoleContains (double xpos, double ypos)
         {
            System.Windows.Rect r;

            GetHoleRect (out r);
            RectTo2D (ref r);
            return (r.Contains (xpos, ypos));
         }
         /// <summary>
         /// Builds the outline of the opening's framing in wall-local x (along the wall) and y
         /// (up): 12 points for a window, 8 for a door. FrameWindow and FrameDoor take the kings,
         /// trimmers, header and jack studs from these indices, and the outline, once transformed,
         /// becomes the cutter for the plain studs. The example window on a 96 wall gives 0
         /// (46.5,1.5), 1 (46.5,93), 2 (48,93), 3 (48,82), 4 (88,82), 5 (88,93), 6 (89.5,93), 7
         /// (89.5,1.5), 8 (85,1.5), 9 (85,26), 10 (51,26), 11 (51,1.5).
         /// </summary>
         public void GetFramedPoints (out SS_XYZ[] fPoints)
         {
            if (type == OpeningType.WINDOW)
            {
               fPoints = new SS_XYZ[12];
               fPoints[1].y = fPoints[2].y = fPoints[5].y = fPoints[6].y = Window1.WallHeight - 2 * Window1.TopPlateThickness;
               fPoints[0].y = fPoints[11].y = fPoints[8].y = fPoints[7].y = Window1.BottomPlateThickness;
               // Points 9 and 10 are the jack stud tops, one gap and one sill below the window
               // bottom (30 - 0.5 - 3.5 = 26).
               fPoints[10].y = fPoints[9].y = above_ground - top_bottom_gap - Window1.SillHeight;
               // Points 3 and 4 are the header top: opening top plus gap plus header height (30 +
               // 48 + 0.5 + 3.5 = 82). The notch above them between points 2 and 5, and the notch
               // below the sill between points 8 and 11, lie outside the outline, so plain studs
               // there survive the trim.
               fPoints[3].y = fPoints[4].y = above_ground + height + top_bottom_gap + header_height;
               fPoints[0].x = fPoints[1].x = location - left_right_gap - trimmer_thickness - king_thickness;
               fPoints[2].x = fPoints[3].x = fPoints[1].x + king_thickness;
               // Points 10 and 11 are at the inner face of the left jack stud, past the king, the
               // trimmer and the jack itself (46.5 + 1.5 + 1.5 + 1.5 = 51).
               fPoints[10].x = fPoints[11].x = fPoints[0].x + king_thickness + trimmer_thickness + Window1.JackStudThickness;
               // Points 8 and 9 are the matching inner face on the right: width plus two gaps,
               // less two jack thicknesses, further on (51 + 36 + 2*(0.5 - 1.5) = 85).
               fPoints[9].x = fPoints[8].x = fPoints[11].x + width + 2 * (left_right_gap - Window1.JackStudThickness);
               // Points 4 and 5 are the right end of the header, which spans both trimmers (48 +
               // 36 + 2*(0.5 + 1.5) = 88).
               fPoints[4].x = fPoints[5].x = fPoints[2].x + width + 2 * (left_right_gap + trimmer_thickness);
               fPoints[6].x = fPoints[7].x = fPoints[5].x + king_thickness;
            }
            else
            {
               // Doors have no sill or jack studs, so the outline is an inverted U of 8 points
               // starting at the ground. For location 60, width 36, height 80 with 1.5 studs and a
               // 3.5 header, it spans x 56.5 to 99.5 with the header top at 84.
               fPoints = new SS_XYZ[8];
               fPoints[1].y = fPoints[2].y = fPoints[5].y = fPoints[6].y = Window1.WallHeight - 2 * Window1.TopPlateThickness;
               fPoints[0].y = fPoints[7].y = 0;
               fPoints[3].y = fPoints[4].y = height + top_bottom_gap + header_height;
               fPoints[0].x = fPoints[1].x = location - left_right_gap - trimmer_thickness - king_thickness;
               fPoints[2].x = fPoints[3].x = fPoints[1].x + king_thickness;
               fPoints[4].x = fPoints[5].x = location + width + left_right_gap + trimmer_thickness;
               fPoints[6].x = fPoints[7].x = fPoints[5].x + king_thickness;
            }
         }
      };

      /// <summary>
      /// Created in viewbox1_Loaded. It stays null if creation fails, which viewbox1_Unloaded
      /// checks for.
      /// </summary>
      private EngineHost engineHost;
      /// <summary>
      /// The four walls in Front, Right, Rear, Left order, rebuilt by InitializeStructures.
      /// wall_before and wall_after wrap around this list.
      /// </summary>
      public List<WALL> Walls;
      /// <summary>
      /// Block name "wall" plus the numeric WallID of the wall FrameOneWall is building. The Goto
      /// helpers build their paths from it.
      /// </summary>
      public string CurrentWallName;
      /// <summary>
      /// The wall shown by Display_2D_Wall. The insert and remove opening handlers edit its
      /// Openings list.
      /// </summary>
      public WALL CurrentlyDisplayedWall;
      private RenderTypes RenderType = RenderTypes.Fullhide;
      private ViewOf CurrentView = ViewOf.Garage;
      /// <summary>
      /// Set by the first keystroke in the width or depth box once the garage is built, and cleared
      /// when the text is parsed. This lets ChangeIsPending enable Apply while the text is still
      /// being typed.
      /// </summary>
      public bool PossibleChangeInWidth = false;
      public bool PossibleChangeInDepth = false;
      public bool Exploded;
      public bool GarageIsBuilt;
      /// <summary>
      /// Scale used to explode the drawing; its reciprocal undoes the explosion.
      /// </summary>
      private double ExpansionFactor = 2.0;
      /// <summary>
      /// Set when a wall view contracted an exploded drawing, so that GarageModel_Click expands it
      /// again on return.
      /// </summary>
      private bool ImplodeFor2D = false;
      /// <summary>
      /// Edited values waiting for Apply_Click. AssignToPending copies the current values into
      /// them, and ChangeIsPending compares the two sets.
      /// </summary>
      public double Pending_GarageWidth;
      public double Pending_GarageDepth;
      public double Pending_GarageHeight;
      public double Pending_WallThickness;
      public double Pending_WallHeight;
      public double Pending_StudSpacing;
      public double Pending_RafterWidth;
      public double Pending_GableOverhang;
      public double Pending_EaveOverhang;
      public double Pending_Pitch;

      /// <summary>
      /// Per-wall state that FrameOneWall writes and the stud, plate and opening helpers read. end
      /// is the next corner in the wall's local frame, so end.x is the wall length. sw1 and sw2 are
      /// the sweep start and end points through the wall thickness. front_or_rear_wall selects the
      /// corner layout, and the_end is the x limit for regular studs.
      /// </summary>
      public SS_XYZ end = new SS_XYZ();
      public double the_end;
      public double the_start;
      public bool front_or_rear_wall;
      public SS_XYZ sw1 = new SS_XYZ();
      public SS_XYZ sw2 = new SS_XYZ();
      /// <summary>
      /// Set by FrameGarage from the current width and depth. X_Span is the full width,
      /// Inside_X_Span the width between the inner faces of the side walls, and Z_Span the depth
      /// (192, 185 and 240 by default). The point (low_x, WallHeight, high_z) is the front-left
      /// wall-top corner that roof pieces are moved to.
      /// </summary>
      public double Inside_X_Span;
      public double Z_Span;
      public double X_Span;
      public double low_x;
      public double high_x;
      public double low_z;
      public double high_z;

      /// <summary>
      /// Set by FrameRafterPair to the point on the rafter underside at x = 0, the outer wall face:
      /// about (0, -2.02) for a 3.5 wall and 30 degree pitch. FrameRafterBlocking moves its
      /// blocking profile to this point.
      /// </summary>
      public SS_XYZ magic_pt = new SS_XYZ();  // For 3D roof work

      public string SidingColor = "r200g100b80";
      public string RoofingColor = "r100g100b40";
      public string FrameColor = "r240g240b240";
      public string FoundationColor = "r127g127b127";
      public string WoodColor = "r255g210b151";
      /// <summary>
      /// Width of the trim strips ApplySiding places around each opening.
      /// </summary>
      public double FrameSize = 2.5;

      /// <summary>
      /// FrameOneWall builds tm from a translation by the negated wall start followed by a rotation
      /// about y. tm_inv is the inverse of tm in 3D mode and is cleared in 2D mode, and
      /// PutTransformedPolygon applies tm_inv to every framing outline.
      /// </summary>
      public MATRIX tm = new MATRIX();
      public MATRIX tm_inv = new MATRIX();
      /// <summary>
      /// Garages wider than this get two-piece ceiling ties with a splice and hangers in
      /// FrameRafterPair.
      /// </summary>
      public double span_threshold = 240;

      /// <summary>
      /// Set when the engine host cannot be created, so that Window_Closing closes without asking.
      /// </summary>
      bool unceremonious_close = false;
      /// <summary>
      /// Last mouse position used for orbiting. It is meaningful only while anchor_set is true.
      /// </summary>
      public bool anchor_set = false;
      public Point anchor = new Point();

      System.Windows.Media.SolidColorBrush UpperButtonHighlight = System.Windows.Media.Brushes.LightSalmon;
      System.Windows.Media.SolidColorBrush UpperButtonNormal = System.Windows.Media.Brushes.Moccasin;
      System.Windows.Media.SolidColorBrush LowerButtonHighlight = System.Windows.Media.Brushes.LightSalmon;
      System.Windows.Media.SolidColorBrush LowerButtonNormal = System.Windows.Media.Brushes.Gainsboro;
      System.Windows.Media.SolidColorBrush InsertOpeningButton = System.Windows.Media.Brushes.Gainsboro;

      public Window1()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Hooks the engine error and message events, creates the EngineHost on viewbox1, wires up
      /// its mouse events and sends the start-up commands. If EngineHost throws
      /// ApplicationException, the error is shown and the window closes without the exit prompt;
      /// the return skips the mouse wiring, which needs engineHost.
      /// </summary>
      private void viewbox1_Loaded(object sender, RoutedEventArgs e)
      {
         Events.ShowError += new ShowErrorEventHandler (MyShowError);
         Events.QMessage += new QMessageEventHandler (EngineMessage);
         try
         {
            engineHost = new EngineHost (viewbox1);
         }
         catch (ApplicationException exc)
         {
            MyShowError (exc.Message, "ERROR");
            unceremonious_close = true;
            this.Close();
            return;
         }

         engineHost.EngineMouseLeftButtonDown += new EngineMouseButtonEventHandler (viewbox1_EngineMouseLeftButtonDown);
         engineHost.EngineMouseMove += new EngineMouseEventHandler (viewbox1_EngineMouseMove);
         engineHost.EngineMouseLeftButtonUp += new EngineMouseButtonEventHandler (viewbox1_EngineMouseLeftButtonUp);
         engineHost.EngineMouseWheel += new EngineMouseWheelEventHandler (viewbox1_EngineMouseWheel);
         engineHost.IsEnabled = true;
         State.CV_REDRAW_LOCAL = false;
         SC.application_name ("Garage Demo");
         SC.ss_command ("opengl hardware enable");
         SC.ss_command ("clear");
         SC.ss_command ("cursor disable");
         engineHost.AutoZoomCommand = "zoom visible";

         MyMessage (" ");
      }

      /// <summary>
      /// Builds the first model after the window has rendered, which in WPF comes after Loaded, so
      /// the engine host already exists. GarageIsBuilt is set only after FrameGarage, so handlers
      /// fired while the controls are being initialized return early, and HandleNavigationContext
      /// then sets the buttons once.
      /// </summary>
      private void Window_ContentRendered (object sender, System.EventArgs e)
      {
         State.CV_REFRESH = false;
         InitializeStructures();
         FrameGarage();
         Refresh_Enable();
         RenderCommand (true);
         GarageIsBuilt = true;
         HandleNavigationContext();
         Refresh_Disable();
      }


      /// <summary>
      /// Unsubscribing with new delegate instances works because two delegates are equal when their
      /// target and method match. The engine mouse events are skipped if engineHost was never
      /// created.
      /// </summary>
      private void viewbox1_Unloaded(object sender, RoutedEventArgs e)
      {
         Events.ShowError -= new ShowErrorEventHandler (MyShowError);
         Events.QMessage -= new QMessageEventHandler (EngineMessage);
         if (engineHost == null)
            return;
         engineHost.EngineMouseLeftButtonDown -= viewbox1_EngineMouseLeftButtonDown;
         engineHost.EngineMouseMove -= viewbox1_EngineMouseMove;
         engineHost.EngineMouseLeftButtonUp -= viewbox1_EngineMouseLeftButtonUp;
         engineHost.EngineMouseWheel -= viewbox1_EngineMouseWheel;
      }

      public void MyShowError (string message, string title)
      {
         System.Windows.MessageBox.Show (message, title);
      }

      public void EngineMessage (string message, SS_RGB foreground, SS_RGB background)
      {
         // MessageBox here is the text control on the window, not the WPF dialog class that
         // MyShowError uses.
         MessageBox.Background = background.ToSolidBrush();
         MessageBox.Foreground = foreground.ToSolidBrush();
         MyMessage (message);
      }

      public void MyMessage (string message)
      {
         MessageBox.Text = message;
      }

      /// <summary>
      /// Resets the model to a 16 by 20 foot garage with 8 foot walls and a 30 degree roof, resets
      /// the controls, and rebuilds the four walls with no openings. The combo selections come
      /// before AssignToPending, so any Pending_ value written by their SelectionChanged handlers
      /// is overwritten with the defaults just set, leaving no change pending. Callers still have
      /// to run FrameGarage to draw the result.
      /// </summary>
      public void InitializeStructures()
      {
         ImplodeFor2D = false;
         Exploded = false;
         GarageIsBuilt = false;
         GarageHeight = 96.0;
         GarageWidth = 192.0;
         GarageDepth = 240.0;
         WallThickness = 3.5;
         WallHeight = 96.0;
         StudSpacing = 16.0;
         GableOverhang = 12.0;
         EaveOverhang = 12.0;
         Pitch = 30.0;
         RafterWidth = 9.25;

         // These boxes hold feet; 20 and 16 match GarageDepth 240 and GarageWidth 192 inches.
         DepthTextBox.Text = "20";
         WidthTextBox.Text = "16";
         InsertDoorButton.Background = InsertOpeningButton;
         InsertCarDoorButton.Background = InsertOpeningButton;
         InsertWindowButton.Background = InsertOpeningButton;
         RemoveOpeningButton.Background = InsertOpeningButton;

         WallHeightCombo.SelectedIndex = 0;
         StudSizeCombo.SelectedIndex = 0;
         RafterSizeCombo.SelectedIndex = 1;
         PitchCombo.SelectedIndex = 2;
         EaveOverhangCombo.SelectedIndex = 1;
         GableOverhangCombo.SelectedIndex = 1;

         AssignToPending();

         Walls = new List<WALL>();
         // Each wall starts where the previous one ends: front at (0, D) toward the right wall at
         // (W, D), then rear at (W, 0), then left at the origin, closing back to the front.
         attach_wall (WallID.Front, 0, GarageDepth);
         attach_wall (WallID.Right, GarageWidth, GarageDepth);
         attach_wall (WallID.Rear, GarageWidth, 0);
         attach_wall (WallID.Left, 0, 0);
      }

      public void attach_wall (WallID wid, double x_start, double z_start)
      {
         WALL wall = new WALL();

         wall.ID = wid;
         wall.pt.x = x_start;
         wall.pt.y = 0;
         wall.pt.z = z_start;
         Walls.Add (wall);
      }

      /// <summary>
      /// Render choices apply only in the model view. In a wall or roof view the click does
      /// nothing, and Render_SubmenuOpened disables these items.
      /// </summary>
      private void ClickWireframe (object sender, RoutedEventArgs e)
      {
         if (CurrentView == ViewOf.Garage)
         {
            RenderType = RenderTypes.Wireframe;
            RenderCommand (true);
         }
      }

      private void ClickHiddenline (object sender, RoutedEventArgs e)
      {
         if (CurrentView == ViewOf.Garage)
         {
            RenderType = RenderTypes.Hiddenline;
            RenderCommand (true);
         }
      }

      private void ClickFlathide (object sender, RoutedEventArgs e)
      {
         if (CurrentView == ViewOf.Garage)
         {
            RenderType = RenderTypes.Flathide;
            RenderCommand (true);
         }
      }

      private void ClickFullhide (object sender, RoutedEventArgs e)
      {
         if (CurrentView == ViewOf.Garage)
         {
            RenderType = RenderTypes.Fullhide;
            RenderCommand (true);
         }
      }

      /// <summary>
      /// Sends the rendering command for RenderType in the model view, or a hidden-line command in
      /// any 2D view, and then optionally a full refresh.
      /// </summary>
      private void RenderCommand (bool please_refresh)
      {
         if (CurrentView == ViewOf.Garage)
         {
            switch (RenderType)
            {
            case RenderTypes.Wireframe:
               SC.ss_command ("silent rendering disable window");
            break;
            case RenderTypes.Hiddenline:
               SC.ss_command ("silent rendering enable window drawing hidden-line");
            break;
            case RenderTypes.Flathide:
               SC.ss_command ("silent rendering enable window drawing quick edged black");
            break;
            case RenderTypes.Fullhide:
               SC.ss_command ("silent rendering enable window "+
                                 "drawing render opengl display high "+
                                 "shade point texture "+
                                 "enable shadows enable reference disable");
            break;
            }
         }
         else
         {  // mimics the edge image of the wall blocks
            SC.ss_command ("silent rendering enable window drawing hidden-line");
         }
         if (please_refresh)
            SC.ss_command ("refresh all");
      }

      /// <summary>
      /// Starts an orbit drag in the model view by storing the press point. The engine host takes
      /// keyboard focus first.
      /// </summary>
      private void viewbox1_EngineMouseLeftButtonDown(object sender, EngineMouseButtonEventArgs e)
      {
         if (CurrentView == ViewOf.Garage)
         {
            if (!engineHost.IsFocused)
               engineHost.Focus();
            anchor.X = e.X;
            anchor.Y = e.Y;
            anchor_set = true;
            e.Handled = true;
         }
      }

      void viewbox1_EngineMouseMove (object sender, EngineMouseEventArgs e)
      {
         if (CurrentView == ViewOf.Garage)
         {
            // Ends a drag whose left button is no longer pressed even though no button-up event
            // arrived.
            if ((anchor_set) && (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed))
               anchor_set = false;
            if (anchor_set)
            {
               Point delta = new Point (e.X - anchor.X, e.Y - anchor.Y);
               
               // The anchor moves only when MouseMotion used the delta. Moves smaller than one
               // degree keep the old anchor, so they add up over several events instead of being
               // lost.
               if (MouseMotion (delta))
               {
                  anchor.X = e.X;
                  anchor.Y = e.Y;
               }
            }
            e.Handled = true;
         }
      }

      /// <summary>
      /// Applies any remaining movement since the anchor, then ends the drag.
      /// </summary>
      void viewbox1_EngineMouseLeftButtonUp(object sender, EngineMouseButtonEventArgs e)
      {
         if (CurrentView == ViewOf.Garage)
         {
            if (anchor_set)
            {
               Point delta = new Point (e.X - anchor.X, e.Y - anchor.Y);
               MouseMotion (delta);
            }
            anchor_set = false;
            e.Handled = true;
         }
      }

      /// <summary>
      /// Zooms by 5 percent per wheel event. 0.95238095238095230 is 1/1.05, so one step in followed
      /// by one step out cancel each other.
      /// </summary>
      void viewbox1_EngineMouseWheel(object sender, EngineMouseWheelEventArgs e)
      {
         if (CurrentView == ViewOf.Garage)
         {
            double factor;
            if (e.Delta > 0)
               factor = 1.05;
            else
               factor = 0.95238095238095230;

            if (!SC.zero_double (factor))
               SC.ss_command ("zoom magnify window {0}", factor);
            e.Handled = true;
         }
      }

      /// <summary>
      /// Converts a pixel drag into view angle changes: a drag across the full view width turns the
      /// horizontal angle 180 degrees, and the full height turns the vertical angle 180. On a 900
      /// pixel wide view, dragging 45 pixels right gives dx = -9 degrees. Returns false for no
      /// movement or when both changes are under one degree, leaving the caller's anchor in place.
      /// Returns true once the view has changed or is already at a pole.
      /// </summary>
      private bool MouseMotion (Point delta)
      {
         SS_VIEW view;
         double dx, dy;
         double dhoriz, dvert, dpitch;
         double width, height;

         if (SC.zero_double (delta.X) && SC.zero_double (delta.Y))
            return false;

         SC.get_view (out view);

         width = view.right_pixel - view.left_pixel;
         height = view.bottom_pixel - view.top_pixel;
         dx = -delta.X * 180.0 / width;   // degree change/pixel
         dy = delta.Y * 180.0 / height;

         if (System.Math.Abs(dx) < 1.0 && System.Math.Abs(dy) < 1.0)
            return false;

         // Keeps the vertical angle within -90 to 90. Past the top, the step is cut to land
         // exactly on 90 (from 85 with dy = 10, dy becomes 5), and the horizontal change is sent
         // as a roll through dpitch instead. If the view is already at 90, nothing is sent but
         // true is returned, so the anchor follows the mouse.
         if (ge_double (view.vert_angle + dy, 90.0))
         {
            if (SC.equal_double (view.vert_angle, 90.0))
               return true;
            dpitch = -(view.horz_angle + dx);
            dy = 90.0 - view.vert_angle;
         }
         else if (ge_double (-90.0, view.vert_angle + dy))
         {
            // Same clamp at the bottom pole, with the sign of the roll reversed.
            if (SC.equal_double (view.vert_angle, -90.0))
               return true;
            dpitch = view.horz_angle + dx;
            dy = -90.0 - view.vert_angle;
         }
         else dpitch = 0;

         // F15 writes fifteen decimals, so small angle steps are not rounded away in the command
         // text.
         SC.ss_command ("silent view modify h-angle relative {0}", dx.ToString ("F15"));
         SC.ss_command ("silent view modify v-angle relative {0}", dy.ToString ("F15"));
         SC.ss_command ("silent view rotate {0}", dpitch.ToString ("F15"));

         SC.ss_command ("refresh all");
         return true;
      }

      /// <summary>
      /// True when d1 &gt; d2 or SC.equal_double reports the two as equal, so a value that compares
      /// equal there counts as reaching the limit.
      /// </summary>
      private bool ge_double (double d1, double d2)    // d1 >= d2
      {
         return ((d1 > d2) || (SC.equal_double (d1, d2)));
      }

      /// <summary>
      /// Escape closes the window through the prompt in Window_Closing, Return calls ZoomVisible,
      /// and the arrow keys orbit 5 degrees, but only in the model view. Recognised keys are marked
      /// handled even when they do nothing in the current view; other keys only when the window
      /// itself has focus.
      /// </summary>
      private void viewbox1_KeyDown(object sender, KeyEventArgs e)
      {
         bool setup_for_handled = true;
         switch (e.Key)
         {
         case System.Windows.Input.Key.Escape:
            this.Close();
            break;
         case System.Windows.Input.Key.Up:
            if (CurrentView == ViewOf.Garage)
               SC.ss_command ("view modify v-angle relative -5.0");
            break;
         case System.Windows.Input.Key.Down:
            if (CurrentView == ViewOf.Garage)
               SC.ss_command ("view modify v-angle relative 5.0");
            break;
         case System.Windows.Input.Key.Left:
            if (CurrentView == ViewOf.Garage)
               SC.ss_command ("view modify h-angle relative 5.0");
            break;
         case System.Windows.Input.Key.Right:
            if (CurrentView == ViewOf.Garage)
               SC.ss_command ("view modify h-angle relative -5.0");
            break;
         case System.Windows.Input.Key.Oem2:
            SC.ss_command ("opengl exhibit");
            break;
         case System.Windows.Input.Key.Return:
            ZoomVisible();
            break;
         default:
            setup_for_handled = this.IsFocused;
            break;
         }
         if (setup_for_handled)
            e.Handled = true;
      }

      /// <summary>
      /// Formats an inch length as feet for dimension text. The value is divided by 12 and
      /// formatted in architect notation, underscores become spaces, and if the result contains an
      /// inch mark, a space is added after each foot mark.
      /// </summary>
      private void format_feet (double inches, out string formatted_string)
      {
         String s = SC.format_double (inches / 12.0, Notation.Architect, UnitsOfMeasure.Feet);
         s = s.Replace ('_', ' ');
         if (s.IndexOf("\"") >= 0)
            s = s.Replace ("'", "' ");
         formatted_string = s;
      }

      private void PrintCurrentView_Click(object sender, RoutedEventArgs e)
      {
         SC.ss_command ("print interactive screen");
      }

      /// <summary>
      /// Checks the item whose name matches RenderType. Outside the model view, every item is
      /// disabled and only the hidden-line item is checked, which matches what RenderCommand uses
      /// for those views.
      /// </summary>
      private void Render_SubmenuOpened(object sender, RoutedEventArgs e)
      {
         MenuItem menuRender = sender as MenuItem;
         foreach (MenuItem menuItem in menuRender.Items)
         {
            if (CurrentView == ViewOf.Garage)
            {
               menuItem.IsEnabled = true;
               if ((RenderType == RenderTypes.Wireframe) && (menuItem.Name.Equals ("ViewWireframe")))
                  menuItem.IsChecked = true;
               else if ((RenderType == RenderTypes.Hiddenline) && (menuItem.Name.Equals ("ViewHiddenline")))
                  menuItem.IsChecked = true;
               else if ((RenderType == RenderTypes.Flathide) && (menuItem.Name.Equals ("ViewQuickhide")))
                  menuItem.IsChecked = true;
               else if ((RenderType == RenderTypes.Fullhide) && (menuItem.Name.Equals ("ViewOpengl")))
                  menuItem.IsChecked = true;
               else menuItem.IsChecked = false;
            }
            else  // Not viewing the garage; the render choices are disabled
            {
               if ((RenderType == RenderTypes.Hiddenline) && (menuItem.Name.Equals ("ViewHiddenline")))
                  menuItem.IsChecked = true;
               else menuItem.IsChecked = false;
               menuItem.IsEnabled = false;
            }
         }
      }

      private void AboutProject_Click(object sender, RoutedEventArgs e)
      {
         ViewProjectFile (Garage.Resources.AboutGarage, "About this Project");
      }

      private void DisplayCSharp_Click(object sender, RoutedEventArgs e)
      {
         ViewProjectFile (Garage.Resources.Window1_cs, "C-Sharp Source for Garage");
      }

      private void DisplayXAML_Click (object sender, RoutedEventArgs e)
      {
         ViewProjectFile (Garage.Resources.Window1_xaml, "XAML Source for Garage");
      }

      /// <summary>
      /// Disables the main grid while the modal text dialog is open. ShowDialog blocks until the
      /// dialog closes, and the grid is enabled again afterwards.
      /// </summary>
      private void ViewProjectFile (string MessageText, string MessageTitle)
      {
         MainGrid.IsEnabled = false;
         BigMessage d = new BigMessage();
         d.Title = MessageTitle;
         d.theTextBox.AppendText (MessageText);
         d.theTextBox.IsReadOnly = true;
         d.ShowDialog();
         MainGrid.IsEnabled = true;
      }

      private void CloseTheScreen()
      {  // After this, no views are displayed and we have the garage view active.
         // The roof view adds the xzplane a-block and an isolate, and both are undone before its
         // screen is closed.
         if (CurrentView == ViewOf.Roof)
         {
            SC.ss_command ("silent delete block \\xzplane");
            SC.ss_command ("silent isolate reset");
         }
         if (CurrentView != ViewOf.Garage)
         {
            string newname, oldname;

            // The screen name is read before and after stepping back, so the old screen can be
            // closed by name and the previous one made current again.
            SC.sys_screen (out oldname);
            SC.ss_command ("silent screen previous");
            SC.sys_screen (out newname);
            SC.ss_command ("silent screen close name \"{0}\"", oldname);
            SC.ss_command ("silent screen goto {0}", newname);
            CurrentView = ViewOf.Garage;
         }
      }

      /// <summary>
      /// The limits shown match the clamping in FetchGarageWidth; Depth_GotFocus likewise matches
      /// FetchGarageDepth.
      /// </summary>
      private void Width_GotFocus (object sender, RoutedEventArgs e)
      {
         MyMessage ("Minimum width: 8 feet   Maximum width: 40 feet");
      }

      private void Depth_GotFocus (object sender, RoutedEventArgs e)
      {
         MyMessage ("Minimum depth: 8 feet   Maximum depth: 60 feet");
      }

      /// <summary>
      /// Rebuilds the whole model from the current dimensions and walls. Any 2D screen is closed,
      /// and the drawing is cleared and named garage, the name RoofView_Click loads. The
      /// foundation, walls and roof are then built, followed by the view, light and rendering
      /// set-up. The spans are set first because the roof methods read them, and the wait cursor is
      /// reset in finally even if a step throws.
      /// </summary>
      private void FrameGarage()
      {
         System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
         try
         {
            Refresh_Disable();
            CloseTheScreen();
            low_x = 0.0; high_x = GarageWidth;
            low_z = 0.0; high_z = GarageDepth;
            X_Span = high_x - low_x;
            Inside_X_Span = X_Span - 2*WallThickness;
            Z_Span = high_z - low_z;
            SC.ss_command ("clear");
            SC.ss_command ("newname drawing garage");
            CreateFoundation();
            FrameWalls();
            FrameRoof();

            Refresh_Disable();
            SC.ss_command ("view select isometric front right top");
            SC.ss_command ("light define distant position 0,0,0 1,-2,-1 name light1 color r127g127b127");
            SC.ss_command ("rendering enable window "+
                              "drawing render opengl display high "+
                              "shade point texture "+
                              "enable shadows enable reference disable");
            Refresh_Enable();
            ZoomVisible();
            CurrentView = ViewOf.Garage;
            HandleNavigationContext();
         }
         finally  // no matter what happens, our cursor gets reset.
         {
            System.Windows.Input.Mouse.OverrideCursor = null;
         }
      }

      /// <summary>
      /// Draws a polygon through the four wall start corners, which form the garage footprint, and
      /// sweeps it FoundationHeight below ground as the foundation. The FRONT label is placed at
      /// mid-width, 24 beyond the front wall line at z = GarageDepth.
      /// </summary>
      private void CreateFoundation()
      {
         CreateObjectAtRoot ("fpoly");
         PolygonBegin();
         foreach (WALL w in Walls)
            PutPoint (w.pt);
         PolygonEnd();
         SC.ss_command ("offset polygon \\fpoly.1 outset distance 48");
         SC.ss_command ("purge polygon \\fpoly.1");
         SC.ss_command ("sweep linear object \\fpoly points 0 0,{0} scale 1 color {1} fill-color {1} name foundation",
            -FoundationHeight, FoundationColor);
         SC.ss_command ("at {0},1,{1}", GarageWidth/2, GarageDepth+24);
         SC.ss_command ("pen current color blue linestyle solid width 1");
         SC.ss_command ("text line \"FRONT\" horizontal center height 12 spacing 0 aspect 1 "+
                           "unslanted truetype Arial weight 400 italic disable fill enable "+
                           "x-axis 1,0,0 y-axis 0,0,-1");

      }

      /// <summary>
      /// Frames every wall in its world position (mode 3).
      /// </summary>
      private void FrameWalls()
      {
         foreach (WALL w in Walls)
            FrameOneWall (w, 3);
      }

      /// <summary>
      /// Builds one wall block. It sets up the wall's local frame, lays out flat outlines for the
      /// studs and bottom plate, cuts each opening out of them, and sweeps plates and studs through
      /// the wall thickness into block wall plus the ID number. two_or_three = 3 places the wall in
      /// world space through tm_inv; 2 leaves tm_inv cleared, drawing the wall flat in its own
      /// frame for the elevation screen. The old block of the same name is deleted first, so
      /// reframing replaces it.
      /// </summary>
      private void FrameOneWall (WALL wall1, int two_or_three)  // two or three dimensions views for the structure
      {
         WALL wall2 = wall_before (wall1);
         WALL wall3 = wall_after (wall1);
         WALL wall4 = wall_after (wall3);
         SS_XYZ temp;

         Refresh_Disable();
         SC.ss_command ("pen current color {0} linestyle solid width 1", WoodColor );  // tan
         // The next corner has the same z only for the front and rear walls. Those walls run the
         // full width and carry the corner studs, and the side walls fit between them.
         front_or_rear_wall = SC.equal_double (wall1.pt.z, wall3.pt.z);

         GotoRoot();
         CurrentWallName = string.Format ("wall{0}", (int)wall1.ID);
         DeleteBlock("\\" + CurrentWallName);
         CreateBlockAtRoot (CurrentWallName);
         SC.tm_clear (ref tm);
         // The translation moves the wall start to the local origin. The rotation depends on the
         // direction to the next corner: half a turn when x decreases (the rear wall), and a
         // quarter turn one way or the other for the side walls.
         temp = wall1.pt;
         SC.xyz_mult (ref temp, -1.0);
         SC.tm_translate (temp, ref tm);
         if (front_or_rear_wall)
         {
            if (wall1.pt.x > wall3.pt.x)
            {
               SC.tm_rotate_y (-90.0, ref tm);
               SC.tm_rotate_y (-90.0, ref tm);
            }
         }
         else
         {
            if (wall1.pt.z > wall3.pt.z)
            {
               SC.tm_rotate_y (-90.0, ref tm);
            }
            else
            {
               SC.tm_rotate_y (90.0, ref tm);
            }
         }
         if (two_or_three == 3)
            SC.tm_inverse (tm, ref tm_inv);
         else
            SC.tm_clear (ref tm_inv);
         // end is the next corner in local coordinates, and its x bounds the studs and plates.
         SC.tm_transform (wall3.pt, out end, tm);
         SC.xyz_clear (out temp);
         // sw1 is the local origin and sw2 a point WallThickness behind it, both mapped through
         // tm_inv. Sweeping between them gives every member the wall's thickness.
         SC.tm_transform (temp, out sw1, tm_inv);
         temp.z = -WallThickness;
         SC.tm_transform (temp, out sw2, tm_inv);

         PutStudPolygons();
         PutBottomPlatePolygon();
         // Each opening is framed and then immediately trims the stud outlines, because every
         // FrameWindow or FrameDoor creates a new \cutter that TrimStudPolygonsAgainstOpening then
         // deletes. The bottom plate outline must already exist, since FrameDoor trims it.
         if (wall1.Openings.Count > 0)
         {
            foreach (OPENING op in wall1.Openings)
            {
               if (op.type == OpeningType.WINDOW)
                  FrameWindow (op);
               else 
                  FrameDoor (op);
               TrimStudPolygonsAgainstOpening();
            }
            ShiftTrimmedStuds (two_or_three);
         }
         // The sweeps run after all trimming so the solids come from the final outlines, and each
         // sweep deletes its outline.
         FrameTopPlates();
         FrameBottomPlates();
         FrameStuds();
         Refresh_Enable();
      }

      /// <summary>
      /// Trims the stud outlines with the current opening's cutter and deletes the cutter, so the
      /// next opening can create its own.
      /// </summary>
      private void TrimStudPolygonsAgainstOpening()
      {
         GotoRoot();
         SC.ss_command ("boolean trim objects object \\studs object \\cutter");
         DeleteObject ("\\cutter");
      }

      /// <summary>
      /// Walks the polygons of \studs after trimming and measures each one: through tm in 3D mode,
      /// or as drawn in 2D mode, where the wall is already in its own frame. A polygon that fails
      /// the width test is purged.
      /// </summary>
      private void ShiftTrimmedStuds (int two_or_three)
      {
         OBJECT_NODE node0 = (OBJECT_NODE)SC.get_bos("\\studs");
         PRIM_NODE temp = node0.first_node;
         PRIM_NODE next;
         while (temp != null)
         {
            string path;
            SS_XYZ p1, p2;
            double displace;

            // next is read before any purge of the current polygon, so the walk does not depend on
            // the purged node.
            next = temp.next_node;
            path = temp.Path;
            if (two_or_three == 3)
               SC.tm_extents (path, out p1, out p2, tm);
            else
               SC.extents (path, out p1, out p2);
            if (p1.x - p2.x < StudThickness - 0.01)  // <<< beware the roundoff error here!
            {
               double center = (p1.x + p2.x)/2;
               SC.ss_command ("purge polygon {0}", path);
               displace = center + StudSpacing/4;
               if (displace - center < 0.75)
               {
                  double fixed_x;

                  if (displace > center)
                  {
                     fixed_x = p1.x - StudThickness;
                     SC.ss_command ("note STUD TRIMMED ON RIGHT");
                  }
                  else
                  {
                     fixed_x = p2.x;
                     SC.ss_command ("note STUD TRIMMED ON LEFT");
                  }
                  SS_XYZ bottom_right, top_right, bottom_left, top_left;
                  SC.xyz_clear (out bottom_right);
                  bottom_right.y = p2.y;
                  top_right = bottom_right;
                  top_right.x += StudThickness;
                  bottom_left = bottom_right;  // saves a DirtyHack
                  top_left = top_right;
                  bottom_left.y = top_left.y = p1.y;
                  PutTransformedPolygon (bottom_right, top_right, bottom_left, top_left, fixed_x);
               }
            }
            temp = next;
         }
      }

      /// <summary>
      /// Creates \studs and fills it with flat stud outlines, each 1.5 wide, from the bottom plate
      /// top (1.5) up to under the double top plate (WallHeight - 3). Front and rear walls get
      /// three studs at each end, forming the corners. Side walls get one stud just inside each
      /// corner. Regular studs then follow at 16 inch steps from the wall start.
      /// </summary>
      private void PutStudPolygons()
      {
         SS_XYZ bottom_right, top_right, bottom_left, top_left;

         CreateObjectAtRoot ("studs");
         SC.xyz_clear (out bottom_left);
         bottom_left.y = BottomPlateThickness;
         bottom_right = bottom_left;
         bottom_right.x += StudThickness;
         top_left = bottom_left;  // saves a DirtyHack
         top_right = bottom_right;
         top_left.y = top_right.y = WallHeight - 2 * TopPlateThickness;

         if (front_or_rear_wall)
         {  // we need king studs at the ends; plus studs just inside these for the wall thickness.
            displacement = 0;
            PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, displacement);
            // The second corner stud ends flush with the wall thickness (x 2 to 3.5), and the
            // third sits just inside it (3.5 to 5).
            displacement += WallThickness - StudThickness;
            PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, displacement);
            displacement += StudThickness;
            PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, displacement);
            // The same three studs measured from the far end: left faces at end.x - 1.5, then 2
            // less, then 1.5 less again (190.5, 188.5 and 187 on a 192 wall).
            displacement = end.x - StudThickness;
            PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, displacement);
            displacement -= WallThickness - StudThickness;
            PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, displacement);
            displacement -= StudThickness;
            PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, displacement);
         }
         else
         {
            // Side walls begin where the front or rear wall's thickness ends, so their end studs
            // start at WallThickness and end.x - WallThickness - 1.5 (3.5 and 235 on a 240 wall).
            displacement = WallThickness;
            PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, displacement);
            displacement = end.x - WallThickness - StudThickness;
            PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, displacement);
         }
         // Left face of the innermost end stud (end.x - 5, which is 187 on a 192 wall); regular
         // studs stop before it.
         the_end = end.x - WallThickness - StudThickness;
         for (int count = 1; ; ++count)
         {
            // Stud n is centred on n*16, so its left face is at n*16 - 0.75 (15.25, 31.25, ...).
            // The loop ends once a stud would start within 0.5 of the_end. On a 192 wall the last
            // stud is n = 11 at 175.25, since n = 12 would start at 191.25.
            displacement = count * StudSpacing - StudThickness/2;
            if (the_end - displacement < 0.50)
               break;
            // For example, with the_end at 176.0, stud 11 at 175.25 is only 0.75 short, so it
            // moves to 174.5 and sits flush against the end stud.
            if (the_end - displacement < StudThickness)
            {  // Don't get too close to the last stud for comfort. Just back off a little.
               displacement = the_end - StudThickness;
            }
            PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, displacement);
         }
      }

      /// <summary>
      /// Cuts the opening's width out of the bottom plate outline. A saw rectangle from location -
      /// gap to location + width + gap, 0 to 1.5 high, is trimmed from \bpl (59.5 to 96.5 for a
      /// door at location 60, width 36). Only FrameDoor calls it, so windows keep their plate.
      /// </summary>
      private void TrimBottomPlate (OPENING op)
      {
         SS_XYZ f1, f2, b1, b2;

         SC.xyz_clear (out f1);
         SC.xyz_clear (out f2);
         SC.xyz_clear (out b1);
         SC.xyz_clear (out b2);
         f1.y = 0.0; b1.y = 0.0; f2.y = BottomPlateThickness; b2.y = BottomPlateThickness;
         f1.x = op.location - op.left_right_gap; b1.x = op.location + op.width + op.left_right_gap;
         f2.x = op.location - op.left_right_gap; b2.x = op.location + op.width + op.left_right_gap;

         CreateObjectAtRoot ("saw");
         PutTransformedPolygon (f2, b2, f1, b1, 0.0);
         GotoRoot();
         SC.ss_command ("boolean trim objects object \\bpl object \\saw");
         DeleteObject ("\\saw");
      }

      /// <summary>
      /// Frames a window in child block window# of the current wall: king studs, trimmers, header,
      /// jack studs and a sill. It then leaves the transformed framing outline in \cutter for the
      /// trim in FrameOneWall. Point indices follow GetFramedPoints.
      /// </summary>
      private void FrameWindow (OPENING op)
      {
         SS_XYZ[] fPoints;

         GotoCurrentWallBlock();
         SC.ss_command ("create block child window#");
         op.GetFramedPoints (out fPoints);
         FrameKingStuds (op, "window#", fPoints[0], fPoints[1], fPoints[7], fPoints[6]);
         FrameTrimmers (op, "window#", fPoints[0], fPoints[1], fPoints[7], fPoints[6], fPoints[3]);
         FrameHeader (op, "window#", fPoints[3], fPoints[4]);
         FrameJackStuds (fPoints[11], fPoints[10], fPoints[8], fPoints[9]);
         CreateObjectAtRoot ("z");
         // The sill spans from the outer face of the left jack stud to that of the right one (x
         // 49.5 to 86.5 in the example) and rests on the jacks from y 26 to 29.5, the hole bottom
         // that GetHoleRect returns.
         SS_XYZ p1, p2, p5, p6;
         p1 = p2 = fPoints[10];
         p5 = p6 = fPoints[9];
         p2.y += SillHeight;
         p6.y += SillHeight;
         p1.x -= JackStudThickness;
         p2.x -= JackStudThickness;
         p5.x += JackStudThickness;
         p6.x += JackStudThickness;
         PutTransformedPolygon (p1, p5, p2, p6, 0.0);

         GotoBlockWithinCurrentWall ("window#");
         SC.ss_command ("sweep linear object \\z points {0} {1} scale color light-gray name sill1", sw1.ToString(), sw2.ToString());
         DeleteObject ("\\z");
         CreateObjectAtRoot ("cutter");
         // The stud outlines were drawn through tm_inv, so the cutter outline gets the same
         // mapping before it is drawn.
         tm_inv.Transform (ref fPoints);
         SC.draw_polygon (fPoints);
      }

      /// <summary>
      /// Same steps as FrameWindow but without jack studs or sill, plus a cut in the bottom plate
      /// through TrimBottomPlate. Both the cutter and the saw are created at root.
      /// </summary>
      private void FrameDoor (OPENING op)
      {
         SS_XYZ[] fPoints;

         op.GetFramedPoints (out fPoints);
         GotoCurrentWallBlock();
         SC.ss_command ("create block child door#");
         FrameKingStuds (op, "door#", fPoints[0], fPoints[1], fPoints[7], fPoints[6]);
         FrameTrimmers (op, "door#", fPoints[0], fPoints[1], fPoints[7], fPoints[6], fPoints[3]);
         FrameHeader (op, "door#", fPoints[3], fPoints[4]);
         tm_inv.Transform (ref fPoints);
         CreateObjectAtRoot ("cutter");
         SC.draw_polygon (fPoints);
         TrimBottomPlate (op);
      }

      /// <summary>
      /// Draws the two jack studs just outside the jack inner faces: the right one from 85 to 86.5
      /// and the left one from 49.5 to 51 in the example, each from the bottom plate up to the sill
      /// bottom (26). Both are swept as jackstud1 into window#, so this is for windows only.
      /// </summary>
      private void FrameJackStuds (SS_XYZ ll, SS_XYZ ul, SS_XYZ lr, SS_XYZ ur)
      {
         SS_XYZ in1, in2, out1, out2;
         SS_XYZ i5, i6, o5, o6;

         in1 = in2 = lr;
         out1 = out2 = ur;
         in1.x += JackStudThickness;
         out1.x += JackStudThickness;

         i5 = i6 = ll;
         o5 = o6 = ul;
         i6.x -= JackStudThickness;
         o6.x -= JackStudThickness;
         in1.y = in2.y = i5.y = i6.y = BottomPlateThickness;
         CreateObjectAtRoot ("z");
         PutTransformedPolygon (in1, in2, out1, out2, 0.0);
         PutTransformedPolygon (i5, i6, o5, o6, 0.0);
         GotoBlockWithinCurrentWall ("window#");
         SC.ss_command ("sweep linear object \\z points {0} {1} scale color light-gray name jackstud1", sw1.ToString(), sw2.ToString());
         DeleteObject ("\\z");
      }

      /// <summary>
      /// The header spans between the header top corners (points 3 and 4) and extends header_height
      /// below them: x 48 to 88, y 78.5 to 82 for the example window.
      /// </summary>
      private void FrameHeader (OPENING op, string block_name, SS_XYZ upperleft, SS_XYZ upperright)
      {
         SS_XYZ bl, br, tl, tr;

         CreateObjectAtRoot ("z");
         bl = tl = upperleft;
         br = tr = upperright;
         bl.y -= op.header_height;
         br.y -= op.header_height;
         PutTransformedPolygon (bl, br, tl, tr, 0.0);
         GotoBlockWithinCurrentWall (block_name);
         SC.ss_command ("sweep linear object \\z points {0} {1} scale color light-gray name header1", sw1.ToString(), sw2.ToString());
         DeleteObject ("\\z");
      }

      /// <summary>
      /// Outline of the bottom plate, 0 to 1.5 high: full length on front and rear walls, and
      /// shortened by WallThickness at each end on side walls so they butt against the front and
      /// rear plates. It stays an outline until FrameBottomPlates, so door cuts can be trimmed out
      /// first.
      /// </summary>
      private void PutBottomPlatePolygon()
      {
         SS_XYZ bottom_right, top_right, bottom_left, top_left;

         CreateObjectAtRoot ("bpl");
         SC.xyz_clear (out bottom_left);
         SC.xyz_clear (out bottom_right);
         if (front_or_rear_wall)
         {
            bottom_left.x = 0.0;
            bottom_right.x = end.x;
         }
         else
         {
            bottom_left.x = WallThickness;
            bottom_right.x = end.x - WallThickness;
         }
         top_left = bottom_left;  // saves a DirtyHack
         top_right = bottom_right;
         bottom_left.y = bottom_right.y = BottomPlateThickness;
         PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, 0.0);
      }

      private void FrameBottomPlates()
      {
         GotoCurrentWallBlock();
         SC.ss_command ("sweep linear object \\bpl points {0} {1} scale color light-gray name baseplate1", sw1.ToString(), sw2.ToString());
         DeleteObject ("\\bpl");
      }

      private void FrameStuds()
      {
         GotoCurrentWallBlock();
         SC.ss_command ("sweep linear object \\studs points {0} {1} scale color light-gray name stud1", sw1.ToString(), sw2.ToString());
         DeleteObject ("\\studs");
      }

      /// <summary>
      /// Two top plates, each 1.5 thick. The upper one, from WallHeight - 1.5 to WallHeight, has
      /// the same ends as the bottom plate; the lower one, from WallHeight - 3 to WallHeight - 1.5,
      /// has its ends swapped. On a 192 by 240 garage the front upper plate spans 0 to 192 and the
      /// lower one 3.5 to 188.5. On the sides the upper plate spans 3.5 to 236.5 and the lower 0 to
      /// 240, so at each corner the two layers alternate which wall runs through.
      /// </summary>
      private void FrameTopPlates()
      {
         SS_XYZ bottom_left, top_left;
         SS_XYZ bottom_right, top_right;

         SC.xyz_clear (out bottom_left);
         SC.xyz_clear (out bottom_right);
         if (front_or_rear_wall)
         {
            bottom_left.x = 0.0;
            bottom_right.x = end.x;
         }
         else
         {
            bottom_left.x = WallThickness;
            bottom_right.x = end.x - WallThickness;
         }
         top_left = bottom_left;  // saves a DirtyHack
         top_right = bottom_right;
         bottom_left.y = bottom_right.y = WallHeight;
         top_left.y = top_right.y = WallHeight - TopPlateThickness;

         CreateObjectAtRoot ("tiepl");
         PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, 0.0);

         GotoCurrentWallBlock();
         SC.ss_command ("sweep linear object \\tiepl points {0} {1} scale color light-gray name topplate1", sw1.ToString(), sw2.ToString());
         DeleteObject ("\\tiepl");

         bottom_left.y = bottom_right.y = WallHeight - TopPlateThickness;
         top_left.y = top_right.y = WallHeight - 2*TopPlateThickness;

         if (front_or_rear_wall)
         {  // we need to be a wall thickness (3.5) back from the end of the wall
            top_left.x += WallThickness;
            bottom_left.x += WallThickness;
            top_right.x -= WallThickness;
            bottom_right.x -= WallThickness;
         }
         else
         {  // likewise
            top_left.x -= WallThickness;
            bottom_left.x -= WallThickness;
            top_right.x += WallThickness;
            bottom_right.x += WallThickness;
         }
         CreateObjectAtRoot ("tpl");
         PutTransformedPolygon (top_left, top_right, bottom_left, bottom_right, 0.0);
         GotoCurrentWallBlock();
         SC.ss_command ("sweep linear object \\tpl points {0} {1} scale color light-gray name topplate2", sw1.ToString(), sw2.ToString());
         DeleteObject ("\\tpl");
      }

      /// <summary>
      /// King studs run full height on the outer edges of the framing outline: the left one from
      /// ll.x to ll.x + king_thickness, the right one from lr.x - king_thickness to lr.x. They go
      /// from the bottom plate top up to ul/ur (WallHeight - 3). The bottom is forced to 1.5
      /// because door outlines start at 0.
      /// </summary>
      private void FrameKingStuds (OPENING op, string block_name, SS_XYZ ll, SS_XYZ ul, SS_XYZ lr, SS_XYZ ur)
      {
         SS_XYZ in1, in2, out1, out2;
         SS_XYZ i5, i6, o5, o6;

         in1 = in2 = ll;
         out1 = out2 = ul;
         in2.x += op.king_thickness;
         out2.x += op.king_thickness;
          
         i5 = i6 = lr;
         o5 = o6 = ur;
         i5.x -= op.king_thickness;
         o5.x -= op.king_thickness;

         in1.y = in2.y = i5.y = i6.y = BottomPlateThickness;

         CreateObjectAtRoot ("z");
         PutTransformedPolygon (in1, in2, out1, out2, 0.0);
         PutTransformedPolygon (i5, i6, o5, o6, 0.0);
         GotoBlockWithinCurrentWall (block_name);
         SC.ss_command ("sweep linear object \\z points {0} {1} scale color light-gray name kingstud1", sw1.ToString(), sw2.ToString());
         DeleteObject ("\\z");
      }

      /// <summary>
      /// Trimmers sit just inside the kings and stop under the header: their top is inner.y -
      /// header_height, where inner is the header top (point 3). For the example window they span
      /// 48 to 49.5 and 86.5 to 88, from 1.5 to 78.5.
      /// </summary>
      private void FrameTrimmers (OPENING op, string block_name, SS_XYZ ll, SS_XYZ ul, SS_XYZ lr, SS_XYZ ur, SS_XYZ inner)
      {
         SS_XYZ in1, in2, out1, out2;
         SS_XYZ i5, i6, o5, o6;

         CreateObjectAtRoot ("z");
         in1 = in2 = ll;
         out1 = out2 = ul;
         in1.x += op.king_thickness;
         out1.x += op.king_thickness;
         in2.x = in1.x + op.trimmer_thickness;
         out2.x = out1.x + op.trimmer_thickness;
          
         i5 = i6 = lr;
         o5 = o6 = ur;
         i5.x -= op.king_thickness;
         o5.x -= op.king_thickness;
         i6.x = i5.x - op.trimmer_thickness;
         o6.x = o5.x - op.trimmer_thickness;
         out1.y = out2.y = o5.y = o6.y = inner.y - op.header_height;
         in1.y = in2.y = i5.y = i6.y = BottomPlateThickness;
         PutTransformedPolygon (in1, in2, out1, out2, 0.0);
         PutTransformedPolygon (i5, i6, o5, o6, 0.0);
         GotoBlockWithinCurrentWall (block_name);
         SC.ss_command ("sweep linear object \\z points {0} {1} scale color light-gray name trimmer1", sw1.ToString(), sw2.ToString());
         DeleteObject ("\\z");
      }

      /// <summary>
      /// Rebuilds block \roof in a fixed order: ridge; gable1 blocks when there is a gable
      /// overhang; rafter pairs, ties and the false rafter; gable end framing with its temporary
      /// \shell; false rafters trimmed against shell and gable1; blocking; fascia. Later steps use
      /// objects and magic_pt from earlier ones. Pieces are drawn relative to the wall top and then
      /// moved to (low_x, WallHeight, high_z).
      /// </summary>
      private void FrameRoof()
      {
         Refresh_Disable();
         DeleteBlock ("\\roof");
         CreateBlockAtRoot ("roof");
         SC.ss_command ("pen current color {0} linestyle solid width 1", WoodColor);
         FrameCommonRidge();
         if (GableOverhang > 0)
            FrameGableOverhang();
         FrameCommonRafters();
         FrameEndPieces();
         FrameFalseRafters();
         FrameRafterBlocking();
         FrameGableFascia();
         Refresh_Enable();
      }

      /// <summary>
      /// Ridge board 1.5 by 9.25, centred on the width, with its top at the rafter top at the
      /// ridge. By default it spans x 95.25 to 96.75 with its top at tan30 * 91.75 + 9.25/cos30 =
      /// 52.97 + 10.68 = 63.65 above the wall top. It is swept from z 13.5 through the depth plus
      /// both overhangs (240 + 27), so after the move it extends 13.5 beyond the front and rear
      /// walls.
      /// </summary>
      private void FrameCommonRidge()
      {
         SS_XYZ out1, out2, out3, out4;
         SS_XYZ out5, out6;
         double length = 0;

         SC.xyz_clear (out out1);
         out1.y = SC.dtan (Pitch) * ((Inside_X_Span-RidgeThickness)/2) + RafterWidth/SC.dcos(Pitch);
         out1.x = WallThickness + (Inside_X_Span-RidgeThickness)/2;
         out1.z = GableOverhang + FasciaThickness;
         out2 = out1;
         out2.x += RidgeThickness;
         out3 = out1;
         out4 = out2;
         out3.y -= RidgeWidth;
         out4.y -= RidgeWidth;
         CreateObjectAtRoot ("temp");
         PutPolygon (out1, out2, out3, out4);
         length = Z_Span + 2*(GableOverhang + FasciaThickness);
         GotoRoofBlock();
         SC.ss_command ("sweep linear object \\temp points 0 0,0,{0} scale color light-gray name ridge", -length);
         DeleteObject ("\\temp");

         SC.ss_command ("move object \\roof\\ridge delta {0},{1},{2}", low_x, WallHeight, high_z);
         SC.extents ("\\roof\\ridge", out out5, out out6);
         // The base set here is still in effect when FrameEndPieces scales the ridge by y2 and
         // then back by y1/2.
         SC.ss_command ("fix object \\roof\\ridge base {0}", out6.ToString());
      }

      /// <summary>
      /// Builds the gable1 blocks in the gable overhang. Along the sloped length
      /// X_Span/2/cos(Pitch), 1.5 wide blocks are spread about every 24 inches; they are rotated to
      /// the pitch, lifted onto the rafter top line, mirrored to the other slope, swept out over
      /// the overhang, placed at the front and mirrored to the rear. Defaults: length 110.85, boxes
      /// = 4 + 1 = 5, spacing (110.85 - 12 - 7.5)/4 = 22.84.
      /// </summary>
      private void FrameGableOverhang()
      {
         SS_XYZ pt1, pt2, pt3, pt4;
         double spacing = 0;
         double width = 0;
         double diag_length = 0;
         double displacement = 0;
         int count = 0;
         int boxes = 0;

         diag_length = X_Span/2/SC.dcos (Pitch);
         boxes = (int)(diag_length /24) + 1;
         spacing = (diag_length-12-boxes*GableThickness)/(boxes-1);
         SC.xyz_clear (out pt1);
         SC.xyz_clear (out pt2);
         SC.xyz_clear (out pt3);
         SC.xyz_clear (out pt4);

         pt1.y = pt2.y = 0.01;
         pt3.y = pt4.y = -GableWidth-0.01;
         // The blocks start RafterSpacing - 0.75 (15.25) inside the gable, and the sweep covers
         // that plus the overhang, so they end GableOverhang (12) beyond it.
         pt1.z = pt2.z = pt3.z = pt4.z = -(RafterSpacing - RafterThickness/2);

         CreateObjectAtRoot ("boxes1");
         for (count = 0; count < boxes; ++ count)
         {
            pt1.x = pt2.x = pt3.x = pt4.x = count * spacing;
            pt2.x += GableThickness;
            pt4.x += GableThickness;
            PutPolygon (pt1, pt2, pt3, pt4);
         }
         SC.ss_command ("fix object \\boxes1 base 0,0,0");
         SC.ss_command ("rotate object \\boxes1 w-space angles z{0}", Pitch);
         // This lift puts the block tops on the rafter top line at the outer wall face: 9.25/cos30
         // - 3.5*tan30 = 10.68 - 2.02 = 8.66 for the defaults.
         width = RafterWidth / SC.dcos (Pitch);
         width -= WallThickness * SC.dtan (Pitch);
         SC.ss_command ("move object \\boxes1 delta y{0}", width);
         SC.ss_command ("copy object \\boxes1 mirror yz-plane {0}", X_Span/2);
         SC.ss_command ("join \\boxes2 with \\boxes1");
         displacement = (RafterSpacing - RafterThickness/2) + GableOverhang;
         CreateBlockWithinRoof ("gable1");
         SC.ss_command ("sweep linear object \\boxes1 points 0 z{0} scale color light-gray name gab1", displacement);
         DeleteObject ("\\boxes1");
         SC.ss_command ("move block \\roof\\gable1 delta {0},{1},{2}", low_x, WallHeight, high_z);
         SC.ss_command ("copy block \\roof\\gable1 mirror xy-plane {0}", Z_Span/2);
      }

      /// <summary>
      /// Makes the rafter pair and tie, places them at the front-left wall-top corner, and copies
      /// the pair back one rafter thickness as falserafter1. It then moves the first common pair
      /// 16.75 (RafterSpacing + 0.75) in from the front and copies it every 16 inches. The last
      /// copy is 208 (206.5 + 1.5) behind the first, so 224.75 from the front of a 240 deep garage,
      /// i.e. 15.25 from the rear, mirroring the first once its 1.5 thickness is counted. Each
      /// displacement is the difference of two c_to_w results.
      /// </summary>
      private void FrameCommonRafters()
      {
         SS_XYZ p1, p3, p4, p5, displacement;
         double width;
         int count;

         SC.xyz_clear (out p1);
         SC.xyz_clear (out p3);
         SC.xyz_clear (out p4);
         SC.xyz_clear (out p5);
         SC.xyz_clear (out displacement);
         
         FrameRafterPair();

         SC.ss_command ("c-space align w-space");
         SC.ss_command ("cursor c-space");

         SC.ss_command ("move block \\roof\\tie1 delta {0},{1},{2}", low_x, WallHeight, high_z);

         SC.ss_command ("move block \\roof\\rafter1 delta {0},{1},{2}", low_x, WallHeight, high_z);
         SC.ss_command ("c-space base {0},{1},{2}", low_x, WallHeight, high_z);
         SC.xyz_clear (out p1);
         SC.c_to_w (p1, out p3);
         SC.xyz_clear (out p4);
         p4.z = -RafterThickness;
         SC.c_to_w (p4, out p5);
         SC.xyz_sub (p5, p3, out displacement);
         GotoRoofBlock();

         // Copy back one rafter thickness
         SC.ss_command ("copy block \\roof\\rafter1 single {0}", displacement.ToString());
         SC.ss_command ("newname block \\roof\\rafter2 name falserafter1");

         p4.z = -(RafterSpacing+RafterThickness/2);
         SC.c_to_w (p4, out p5);
         SC.xyz_sub (p5, p3, out displacement);
         SC.ss_command ("move block \\roof\\tie1 delta {0}", displacement.ToString());
         SC.ss_command ("move block \\roof\\rafter1 delta {0}", displacement.ToString());

         // For a depth of 240 the width is 206.5, count = int(206.5/16) = 12, and the linear copy
         // is given count + 1.
         width = Z_Span-2*(RafterSpacing+RafterThickness/2);
         count = (int)(width/RafterSpacing);
         SC.xyz_clear (out p4);
         p4.z = -RafterSpacing;
         SC.c_to_w (p4, out p5);
         SC.xyz_sub (p5, p3, out displacement);
         GotoRoofBlock();
         SC.ss_command ("copy block \\roof\\tie1 linear {0} delta {1}", count+1, displacement.ToString());
         SC.ss_command ("copy block \\roof\\rafter1 linear {0} delta {1}", count+1, displacement.ToString());
         width += RafterThickness;
         SC.xyz_clear (out p4);
         p4.z = -width;
         SC.c_to_w (p4, out p5);
         SC.xyz_sub (p5, p3, out displacement);
         SC.ss_command ("copy block \\roof\\tie1 single {0}", displacement.ToString());
         SC.ss_command ("copy block \\roof\\rafter1 single {0}", displacement.ToString());
   }

      /// <summary>
      /// Draws one rafter profile in the x-y plane, with the outer wall face at x = 0 and the wall
      /// top at y = 0, sweeps it 1.5 as raft1 in block rafter1, and mirrors it about mid-width; it
      /// then builds the ceiling tie in block tie1. Defaults: the seat runs (0,0) to (3.5,0), the
      /// underside rises at tan(Pitch) to (95.25, 52.97) at the ridge face, the top edge sits 10.68
      /// (RafterWidth / cos Pitch) higher, and the tail is cut plumb at x = -12.
      /// </summary>
      private void FrameRafterPair()
      {
         SS_XYZ p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11;
         double height;

         height = RafterWidth / SC.dcos (Pitch);
         CreateObjectAtRoot ("temp");
         PolygonBegin();
         SC.xyz_clear (out p1);
         PutPoint (p1);
         SC.xyz_clear (out p2);
         p2.x += WallThickness;
         PutPoint (p2);
         p3 = p2;
         p3.x += (Inside_X_Span - RidgeThickness)/2;
         p3.y += SC.dtan (Pitch) * (Inside_X_Span - RidgeThickness)/2;
         PutPoint (p3);
         p4 = p3;
         p4.y += height;
         PutPoint (p4);
         SC.xyz_clear (out p9);
         SC.xyz_clear (out p10);
         p9.y += 1.0;
         p9.x = p10.x = -EaveOverhang;
         // p11 is where the rafter's lower slope line, extended, meets the plumb line x =
         // -EaveOverhang. p5 is the tail top, one vertical rafter depth above it ((-12, 1.73) by
         // default).
         SC.intersect (out p11, p9, p10, p2, p3);
         p5 = p11;
         p5.y += height;
         PutPoint (p5);
         // When the fascia is shallower than the plumb tail, the tail is cut FasciaWidth down (p6)
         // and then level back to the underside (p7, at x -3.03 by default), after which the
         // underside runs on to p8 at x = 0. If the level line would meet the slope only at or
         // beyond x = 0, it is taken straight to x = 0 instead.
         if (FasciaWidth < height)
         {
            p6 = p5;
            p6.y -= FasciaWidth;
            PutPoint (p6);
            p9 = p6;
            p10 = p6;
            p10.x += 1;
            SC.intersect (out p7, p9, p10, p2, p3);
            SC.xyz_clear (out p9);
            SC.xyz_clear (out p10);
            p9.y += 1.0;
            SC.intersect (out p8, p9, p10, p2, p3);
            if (p7.x < p8.x)
            {
               PutPoint (p7);
               PutPoint (p8);
            }
            else
            {
               p8 = p6;
               p8.x = 0;
               PutPoint (p8);
            }
         }
         else
         {
            p6 = p11;
            PutPoint (p6);
            SC.xyz_clear (out p9);
            SC.xyz_clear (out p10);
            p9.y += 1.0;
            SC.intersect (out p8, p9, p10, p2, p3);
            PutPoint (p8);
         }
         PolygonEnd();
         // p8 is the underside point at x = 0 (y = -3.5 * tan30 = -2.02 by default).
         magic_pt = p8;
         CreateBlockWithinRoof ("rafter1");
         SC.ss_command ("sweep linear object \\temp points 0 0,0,{0} scale color light-gray name raft1", RafterThickness);
         SC.ss_command ("copy object \\roof\\rafter1\\raft1 mirror yz-plane {0}", X_Span/2);
         DeleteObject ("\\temp");
         SC.xyz_clear (out p9);
         SC.xyz_clear (out p10);
         p9.y += 1.0;
         // The tie ends follow the rafter top: p2 is where the top line crosses x = 0 (8.66 by
         // default). If that is already at or above RafterWidth, the tie end is square. Otherwise
         // the corner p3 is where the top line reaches RafterWidth ((9.25 - 8.66)/tan30 = 1.02).
         SC.intersect (out p2, p9, p10, p4, p5);
         if (p2.y >= RafterWidth)
         {
            p2.y = RafterWidth;
            p3 = p2;
         }
         else
         {
            p3 = p2;
            p3.x = (RafterWidth - p2.y)/SC.dtan (Pitch);
            p3.y = RafterWidth;
         }
         // Spans over span_threshold get two half ties (jack1 and its mirror) ending
         // RafterHangerWidth short of the ridge face, a centred splice SpliceLength long (jill),
         // and hanger pieces up to RidgeHeight beside the ridge (temp1). For a 288 span the half
         // ties end at 139.75 and the splice runs 126 to 162. Narrower spans get a single tie
         // across the full width. Ties are swept in the opposite z direction from the rafters.
         if (X_Span > span_threshold)
         {
            CreateObjectAtRoot ("jack1");
            PolygonBegin();
            PutPoint (p1);
            PutPoint (p2);
            PutPoint (p3);
            p3.x = (X_Span - RidgeThickness)/2 - RafterHangerWidth;
            PutPoint (p3);
            p3.y = 0.0;
            PutPoint (p3);
            PolygonEnd();
            SC.ss_command ("copy object \\jack1 mirror yz-plane {0}", X_Span/2);
            SC.ss_command ("join \\jack2 with \\jack1");
            CreateBlockWithinRoof ("tie1");
            SC.ss_command ("sweep linear object \\jack1 points 0 0,0,{0} scale color light-gray name rtie1", -RafterThickness);
            DeleteObject ("\\jack1");
            CreateObjectAtRoot ("jill");
            SC.xyz_clear (out p1);
            PolygonBegin();
            p1.x = (X_Span - SpliceLength)/2;
            PutPoint (p1);
            p1.y = RafterWidth;
            PutPoint (p1);
            p1.x = X_Span - p1.x;
            PutPoint (p1);
            p1.y = 0.0;
            PutPoint (p1);
            PolygonEnd();
            GotoBlockWithinRoof ("tie1");
            SC.ss_command ("sweep linear object \\jill points 0 0,0,{0} scale color light-gray name splice1", RafterThickness);
            DeleteObject ("\\jill");
            CreateObjectAtRoot ("temp1");
            SC.xyz_clear (out p1);
            PolygonBegin();
            p1.x = (X_Span - RidgeThickness)/2;
            PutPoint (p1);
            p1.y = RidgeHeight();
            PutPoint (p1);
            p1.x -= RafterHangerWidth;
            p1.y -= RafterHangerWidth * SC.dtan (Pitch);
            PutPoint (p1);
            p1.y = 0.0;
            PutPoint (p1);
            PolygonEnd();
            SC.ss_command ("copy object \\temp1 mirror yz-plane {0}", X_Span/2);
            SC.ss_command ("join \\temp2 with \\temp1");
            GotoBlockWithinRoof ("tie1");
            SC.ss_command ("sweep linear object \\temp1 points 0 0,0,{0} scale color light-gray name hang1", -RafterThickness);
            DeleteObject ("\\temp1");
         }
         else
         {
            CreateObjectAtRoot ("temp");
            PolygonBegin();
            PutPoint (p1);
            PutPoint (p2);
            PutPoint (p3);
            p3.x = X_Span - p3.x;
            PutPoint (p3);
            p2.x = X_Span - p2.x;
            PutPoint (p2);
            p1.x = X_Span - p1.x;
            PutPoint (p1);
            PolygonEnd();
            CreateBlockWithinRoof ("tie1");
            SC.ss_command ("sweep linear object \\temp points 0 0,0,{0} scale color light-gray name rtie1", -RafterThickness);
            DeleteObject ("\\temp");
         }
   }

      /// <summary>
      /// Rafter top height at the ridge face above the wall top; the same expression as the ridge
      /// top in FrameCommonRidge (63.65 by default).
      /// </summary>
      private double RidgeHeight()
      {
         return (SC.dtan (Pitch) * ((Inside_X_Span - RidgeThickness)/2) + RafterWidth/SC.dcos (Pitch));
      }

      /// <summary>
      /// Places the gable end framing (triangle1) and \shell at the front corner. The triangle is
      /// trimmed against the ridge while the ridge is temporarily scaled by 2 in y, the ridge is
      /// restored, and the triangle is mirrored to the rear.
      /// </summary>
      private void FrameEndPieces()
      {
         FrameEndTriangle();
         SC.ss_command ("move object \\shell delta {0},{1},{2}", low_x, WallHeight, high_z);
         SC.ss_command ("move block \\roof\\triangle1 delta {0},{1},{2}", low_x, WallHeight, high_z);
         SC.ss_command ("scale object \\roof\\ridge w-space relative y2");
         SC.ss_command ("solid trim block \\roof\\triangle1 object \\roof\\ridge");
         SC.ss_command ("scale object \\roof\\ridge w-space relative y1/2");
         SC.ss_command ("copy block \\roof\\triangle1 mirror xy-plane {0}", Z_Span/2);
      }

      /// <summary>
      /// Frames one gable end above the wall top in block triangle1: two sloped plates under the
      /// roof line, a level bottom plate, studs at 16 inch steps clipped to the sloped plates, and
      /// end studs. It also leaves \shell at root, a solid of the gable end's outline, which
      /// FrameFalseRafters trims against and deletes. Plates and studs are swept WallThickness in
      /// -z.
      /// </summary>
      private void FrameEndTriangle()
      {
         SS_XYZ p1, p2, p3, p4, p5, p6, p7, p8, p11, p12;
         SS_XYZ p13, p14, p15, p16, p19;
         SS_XYZ p20;
         double distance, distance2, distance3;

         CreateBlockWithinRoof ("triangle1");
         SC.xyz_clear (out p1);
         p1.x += WallThickness;
         p2 = p1;
         p2.x += Inside_X_Span/2;
         p2.y += SC.dtan (Pitch) * (Inside_X_Span/2);
         p3 = p1;
         p4 = p2;
         // distance is how far below the rafter top the sloped plates begin, measured vertically:
         // (9.25 - 3.5)/cos30 = 6.64. The plates start at the first stud line x = 16 - 0.75 =
         // 15.25 (p5, y 13.42) and run to mid-width (p6, y 60.05).
         distance = (RafterWidth - GableWidth)/SC.dcos (Pitch);
         p3.y += distance;
         p4.y += distance;
         SC.xyz_clear (out p15);
         SC.xyz_clear (out p16);
         p15.x = p16.x = StudSpacing - StudThickness/2;
         p15.y = 1.0;
         SC.intersect (out p5, p3, p4, p15, p16);
         p15.x = p16.x = X_Span/2;
         SC.intersect (out p6, p3, p4, p15, p16);
         p7 = p5;
         p8 = p6;
         p11 = p5;
         p12 = p6;
         // distance2 = 1.5/cos30 = 1.73 is a 1.5 plate measured vertically. gabltie takes the
         // upper layer and gabltop the next layer down.
         distance2 = TopPlateThickness /SC.dcos (Pitch);
         p7.y -= distance2;
         p8.y -= distance2;
         CreateObjectAtRoot ("temp");
         Put_yz_MirrorPolygons (p5, p6, p7, p8, X_Span);
         GotoBlockWithinRoof ("triangle1");
         SC.ss_command ("sweep linear object \\temp points 0 0,0,{0} scale color light-gray name gabltie", -WallThickness);
         DeleteObject ("\\temp");

         CreateObjectAtRoot ("temp");
         p5.y -= distance2;
         p6.y -= distance2;
         p7.y -= distance2;
         p8.y -= distance2;
         Put_yz_MirrorPolygons (p5, p6, p7, p8, X_Span);
         GotoBlockWithinRoof ("triangle1");
         SC.ss_command ("sweep linear object \\temp points 0 0,0,{0} scale color light-gray name gabltop", -WallThickness);
         DeleteObject ("\\temp");

         CreateObjectAtRoot ("temp");
         p20 = p8;
         PolygonBegin();
         // Bottom plate: level and 1.5 high, from x 15.25 to X_Span - 15.25.
         p3.x = p11.x;
         p3.y = 1.5;
         p3.z = 0.0;
         PutPoint (p3);
         p3.y = 0.0;
         PutPoint (p3);
         p3.x = X_Span - p3.x;
         PutPoint (p3);
         p3.y = 1.5;
         PutPoint (p3);
         PolygonEnd();
         // p8 becomes the point on the lower plate's underside at x = 16.75, the inner face of the
         // end stud, and p1/p2 are its feet at y 1.5. p3 to p6 keep this end stud's outline for
         // the mirror further down.
         p15.x = p16.x = p5.x + StudThickness;
         SC.intersect (out p8, p7, p8, p15, p16);
         p1 = p7;
         p2 = p8;
         p1.y = p2.y = 1.5;
         p3 = p1;
         p4 = p2;
         p5 = p7;
         p6 = p8;
         GotoBlockWithinRoof ("triangle1");
         SC.ss_command ("sweep linear object \\temp points 0 0,0,{0} scale color light-gray name gablbot", -WallThickness);
         DeleteObject ("\\temp");

         // Pentagon bounding the stud area: between the two end studs, from y 1.5 up to the lower
         // plate's underside, peaking at p20 below mid-width.
         CreateObjectAtRoot ("trimmer");
         PolygonBegin();
         PutPoint (p8);
         PutPoint (p2);
         p2.x = X_Span - p2.x;
         PutPoint (p2);
         p8.x = X_Span - p8.x;
         PutPoint (p8);
         PutPoint (p20);
         PolygonEnd();

         CreateObjectAtRoot ("studs");
         // Studs 1.5 wide start at p1.x - 0.75 + 16 (30.5 by default) and repeat every 16 until
         // reaching X_Span - 15.25 - 3 (173.75), so the last starts at 158.5. Each is drawn 1000
         // tall and cut down by the intersection with the pentagon.
         distance3 = X_Span - p1.x - StudThickness - StudThickness;
         p19 = p1;
         p19.x -= StudThickness/2;
         while (true)
         {
            p19.x += StudSpacing;
            if (p19.x >= distance3)
               break;
            p2.x = p19.x + StudThickness;
            p13 = p19;
            p14 = p2;
            p13.y = p14.y = 1000;
            p19.y = p2.y = 1.5;
            PutPolygon (p19, p2, p13, p14);
         }
         SC.ss_command ("boolean intersection objects object \\trimmer object \\studs");
         SC.ss_command ("goto object \\trimmer");
         // The end studs are added after the intersection, inside the trimmer object, so they are
         // not clipped.
         Put_yz_MirrorPolygons (p3, p4, p5, p6, X_Span);
         DeleteObject ("\\studs");
         GotoBlockWithinRoof ("triangle1");
         SC.ss_command ("sweep linear object \\trimmer points 0 0,0,{0} scale color light-gray name stud1", -WallThickness);
         DeleteObject ("\\trimmer");

         // Outline running from (15.25, 0) up to the plate top at 13.42, on to the ridge point
         // (96, 60.05) and down the mirrored side. It is swept at root as \shell.
         CreateObjectAtRoot ("temp");
         PolygonBegin();
         p1 = p11;
         p1.y = 0.0;
         PutPoint (p1);
         PutPoint (p11);
         PutPoint (p12);
         p11.x = X_Span - p11.x;
         PutPoint (p11);
         p1 = p11;
         p1.y = 0.0;
         PutPoint (p1);
         PolygonEnd();
         SC.ss_command ("sweep linear object \\temp points 0 0,0,{0} scale color light-gray name shell", -WallThickness);
         DeleteObject ("\\temp");
   }

      /// <summary>
      /// Trims falserafter1 against the gable end shell and the gable1 blocks, deletes the shell,
      /// and mirrors the false rafter to the rear. This needs FrameCommonRafters, FrameEndPieces
      /// and FrameGableOverhang to have run first.
      /// </summary>
      private void FrameFalseRafters()
      {
         SC.ss_command ("solid trim block \\roof\\falserafter1 object \\shell");
         DeleteObject ("\\shell");
         SC.ss_command ("solid trim block \\roof\\falserafter1 block \\roof\\gable1");
         SC.ss_command ("copy block \\roof\\falserafter1 mirror xy-plane {0}", Z_Span/2);
   }

      /// <summary>
      /// Two fascia boards. A sloped front board runs along the gable edge from the ridge down past
      /// the eave and is mirrored for both slopes. By default it covers 108.75 horizontally (95.25
      /// + 12 + 1.5), from the ridge top (95.25, 63.65) down to x = -13.5, is FasciaWidth/cos30 =
      /// 6.35 deep vertically, and lies at z 12 to 13.5 before the move.
      /// </summary>
      private void FrameGableFascia()
      {
         SS_XYZ out1, out2, out3, out4;
         double overhang, distance;

         SC.xyz_clear (out out4);
         out4.y = SC.dtan (Pitch) * ((Inside_X_Span-RidgeThickness)/2) + RafterWidth/SC.dcos(Pitch);
         out4.x = WallThickness + (Inside_X_Span-RidgeThickness)/2;
         out4.z = GableOverhang;
         out2 = out4;
         out2.y -= FasciaWidth/SC.dcos(Pitch);
         out3 = out4;
         out1 = out2;
         overhang = (X_Span - RidgeThickness)/2 + EaveOverhang + FasciaThickness;
         out3.x -= overhang;
         out1.x -= overhang;
         distance = overhang*SC.dtan (Pitch);
         out3.y -= distance;
         out1.y -= distance;
         CreateObjectAtRoot ("temp");
         Put_yz_MirrorPolygons (out1, out2, out3, out4, X_Span);
         CreateBlockWithinRoof ("frontfascia1");
         SC.ss_command ("sweep linear object \\temp points 0 0,0,{0} scale color light-gray name fasc1", FasciaThickness);
         DeleteObject ("\\temp");

         // Side board: 1.5 thick (x -13.5 to -12) and FasciaWidth tall, hanging from the lower end
         // of the sloped board. Its sweep runs from GableOverhang in front of the front wall to
         // the same distance behind the rear wall.
         out4 = out3;
         out4.x += FasciaThickness;
         out1 = out3;
         out2 = out4;
         out1.y -= FasciaWidth;
         out2.y -= FasciaWidth;
         CreateObjectAtRoot ("temp");
         Put_yz_MirrorPolygons (out1, out2, out3, out4, X_Span);
         CreateBlockWithinRoof ("sidefascia");
         distance = Z_Span + GableOverhang*2;
         SC.ss_command ("sweep linear object \\temp points 0 0,0,{0} scale color light-gray name fasc1", -distance);
         DeleteObject ("\\temp");
         SC.ss_command ("move block \\roof\\sidefascia delta {0},{1},{2}", low_x, WallHeight, high_z);
         SC.ss_command ("move block \\roof\\frontfascia1 delta {0},{1},{2}", low_x, WallHeight, high_z);
         SC.ss_command ("copy block \\roof\\frontfascia1 mirror xy-plane {0}", Z_Span/2);

   }

      /// <summary>
      /// Builds blocking between rafters at the wall face. A 1.5 by 7.5 profile (RafterWidth -
      /// WallThickness * sin Pitch = 9.25 - 1.75) is placed at magic_pt, turned to the pitch,
      /// mirrored, and swept the depth less two rafter thicknesses (237). For every raft object
      /// under \roof\rafter*, a tall box over the rafter's z range is added to block trimmer, and
      /// the blocking is trimmed by that block.
      /// </summary>
      private void FrameRafterBlocking()
      {
         SS_XYZ p5, p6, p7, p8, in_strt, out_strt;
         SS_XYZ in_end, out_end, d3, d4;
         double length, width;
         int trm;
         string thing;

         SC.xyz_clear (out p5);
         SC.xyz_clear (out p6);
         SC.xyz_clear (out p7);
         SC.xyz_clear (out p8);
         SC.xyz_clear (out in_strt);
         SC.xyz_clear (out out_strt);
         SC.xyz_clear (out in_end);
         SC.xyz_clear (out out_end);
         SC.xyz_clear (out d3);
         SC.xyz_clear (out d4);
         p6.x = p8.x = RafterBlockingThickness;
         width = RafterWidth - WallThickness*SC.dsin(Pitch);
         p7.y = p8.y = width - 0.01;
         p5.y = p6.y = 0.01;
         p5.z = p6.z = p7.z = p8.z = -RafterThickness;
         CreateObjectAtRoot ("boxes1");
         PutPolygon (p5, p6, p7, p8);
         SC.ss_command ("move object \\boxes1 delta {0}", magic_pt.ToString());
         SC.ss_command ("fix object \\boxes1 base {0}", magic_pt.ToString());
         SC.ss_command ("rotate object \\boxes1 w-space angles z{0}", Pitch);
         SC.ss_command ("copy object \\boxes1 mirror yz-plane {0}", X_Span/2);
         SC.ss_command ("join \\boxes2 with \\boxes1");
         // Do some preliminary figures for trimming the rafter blocking to make jack rafters
         length = Z_Span - RafterThickness*2;
         CreateBlockWithinRoof ("rafterblocking");
         SC.ss_command ("sweep linear object \\boxes1 points 0 z{0} scale color light-gray name blk1", -length);
         DeleteObject ("\\boxes1");
         SC.ss_command ("move block \\roof\\rafterblocking delta {0},{1},{2}", low_x, WallHeight, high_z);
         SC.ss_command ("q-group begin");
         SC.ss_command ("q-group object \\roof\\rafter*\\raft*");
         SC.ss_command ("create block at-root trimmer");
         // The loop ends when SC.get_group_item returns 0. The 1-based trm also numbers the boxes
         // twim1, twim2 and so on.
         for (trm = 1; SC.get_group_item ("", trm, out thing) != 0; ++trm)
         {
            SC.extents (thing, out d3, out d4);
            d3.x += 12.0;
            d4.x -= 12.0;
            in_strt = d4;
            in_strt.z = d3.z;
            in_end = in_strt;
            in_end.x = d3.x;
            out_end = d3;
            out_strt = out_end;
            out_strt.x = d4.x;
            in_strt.y = in_end.y = 1000;
            out_strt.y = out_end.y = -1000;
            CreateObjectAtRoot ("temp");
            PutPolygon (in_strt, in_end, out_strt, out_end);
            SC.ss_command ("goto block \\trimmer");
            SC.ss_command ("sweep linear object \\temp points 0,0,{0} 0,0,{1} scale color light-gray name twim{2}", d3.z, d4.z, trm);
            DeleteObject ("\\temp");
         }
         SC.ss_command ("solid trim block \\roof\\rafterblocking block \\trimmer");
         DeleteBlock("\\trimmer");
   }

      /// <summary>
      /// Reframes the whole garage when the height changes after the first build. It is ignored
      /// before GarageIsBuilt, so control initialization never triggers a reframe.
      /// </summary>
      private void NewWallHeight (double new_height)
      {
         if ((WallHeight == new_height) || !GarageIsBuilt)
            return;
         WallHeight = new_height;
         Refresh_Disable();
         FrameGarage();
         ZoomVisible();
         Refresh_Enable();
         RenderCommand (true);
      }

      private void NewWallThickness (double new_thickness)
      {
         if ((WallThickness == new_thickness) || !GarageIsBuilt)
            return;
         WallThickness = new_thickness;
         Refresh_Disable();
         FrameGarage();
         ZoomVisible();
         Refresh_Enable();
         RenderCommand (true);
      }

      /// <summary>
      /// Only the roof depends on pitch, so only the roof is reframed.
      /// </summary>
      private void NewPitch (double new_pitch)
      {
         if ((Pitch == new_pitch) || !GarageIsBuilt)
            return;
         Pitch = new_pitch;
         Refresh_Disable();
         FrameRoof();
         ZoomVisible();
         Refresh_Enable();
         RenderCommand (true);
      }

      /// <summary>
      /// Before the walls are resized, drops any opening whose right edge (location + width) would
      /// lie beyond the new wall length less WallThickness; front and rear walls use the width,
      /// side walls the depth. It then moves the start corners so the walls meet at the new
      /// corners, with the left wall staying at the origin. Example: narrowing from 192 to 120
      /// removes a front opening at 90 with width 36, since 126 &gt; 116.5.
      /// </summary>
      private void NewDimensions (double width, double depth)
      {
         foreach (WALL w in Walls)
         {
            if (w != null)
            {
               for (int index = 0; index < w.Openings.Count; )
               {
                  OPENING op = w.Openings[index];
                  bool must_remove = false;
                  double max_space;

                  if (op != null)
                  {
                     switch (w.ID)
                     {
                        case WallID.Front:
                        case WallID.Rear:
                           max_space = width;
                        break;
                        case WallID.Right:
                        case WallID.Left:
                           max_space = depth;
                        break;
                        default:
                           throw new System.InvalidOperationException ("Invalid wall identifier");
                     }
                     // WallThickness here is the value in force before Apply_Click assigns any new
                     // thickness.
                     if (op.width + op.location > max_space - WallThickness)
                        must_remove = true;
                  }
                  // The index advances only when nothing was removed, because RemoveAt moves the
                  // next opening into the current slot.
                  if (must_remove)
                     w.Openings.RemoveAt (index);
                  else
                     ++index;
               }
               switch (w.ID)
               {
               case WallID.Left:
                  break;
               case WallID.Front:
                  w.pt.z = depth;
                  break;
               case WallID.Right:
                  w.pt.z = depth;
                  w.pt.x = width;
                  break;
               case WallID.Rear:
                  w.pt.x = width;
                  break;
               }
            }
         }
      }

      /// <summary>
      /// The same matrix set-up as in FrameOneWall, with wall2 as the next corner. It reads
      /// front_or_rear_wall, which must already be set for wall1.
      /// </summary>
      private void SetupTransformationMatrices (WALL wall1, WALL wall2, int two_or_three)
      {
         SS_XYZ delta;

         SC.tm_clear (ref tm);
         delta = wall1.pt;
         SC.xyz_mult (ref delta, -1.0);
         SC.tm_translate (delta, ref tm);
         if (front_or_rear_wall)
         {
            if (wall1.pt.x > wall2.pt.x)
            {
               SC.tm_rotate_y (-90.0, ref tm);
               SC.tm_rotate_y (-90.0, ref tm);
            }
         }
         else
         {
            if (wall1.pt.z > wall2.pt.z)
            {
               SC.tm_rotate_y (-90.0, ref tm);
            }
            else
            {
               SC.tm_rotate_y (90.0, ref tm);
            }
         }
         if (two_or_three == 3)
            SC.tm_inverse (tm, ref tm_inv);
         else
            SC.tm_clear (ref tm_inv);
      }

      /// <summary>
      /// Draws a four-point outline after shifting it by displacement along local x and mapping it
      /// through tm_inv. The points are reordered to f1, f2, b2, b1, so callers can pass two pairs
      /// (such as top-left, top-right, bottom-left, bottom-right) and still get the corners in
      /// order around the rectangle.
      /// </summary>
      private void PutTransformedPolygon (SS_XYZ f1, SS_XYZ f2, SS_XYZ b1, SS_XYZ b2, double displacement)
      {
         SS_XYZ[] p = new SS_XYZ[] { f1, f2, b2, b1 }; 
         for (int count = 0; count < p.Length; ++count)
         {
            p[count].x += displacement;
         }
         tm_inv.Transform (ref p);
         SC.draw_polygon (p);
      }

      /// <summary>
      /// Draws the outline and its mirror about x = dist/2, since each x becomes dist - x. With
      /// dist = X_Span = 192, a piece at x 15.25 to 16.75 is repeated at 175.25 to 176.75. The
      /// corner order is the same as in PutTransformedPolygon.
      /// </summary>
      private void Put_yz_MirrorPolygons (SS_XYZ p5, SS_XYZ p6, SS_XYZ p7, SS_XYZ p8, double dist)
      {
         SS_XYZ[] p = new SS_XYZ[] { p5, p6, p8, p7 };
         SC.draw_polygon (p);
         for (int index = 0; index < p.Length; ++index)
            p[index].x = dist - p[index].x;
         SC.draw_polygon (p);
      }

      /// <summary>
      /// Same as Put_yz_MirrorPolygons, but mirrored in z about z = dist/2.
      /// </summary>
      private void put_xy_mirror_polygons (SS_XYZ p5, SS_XYZ p6, SS_XYZ p7, SS_XYZ p8, double dist)
      {
         SS_XYZ[] p = new SS_XYZ[] { p5, p6, p8, p7 };
         SC.draw_polygon (p);
         for (int index = 0; index < p.Length; ++index)
            p[index].z = dist - p[index].z;
         SC.draw_polygon (p);
      }

      /// <summary>
      /// Same corner reordering without any transform, drawn through SC.draw_quad.
      /// </summary>
      private void PutPolygon (SS_XYZ f1, SS_XYZ f2, SS_XYZ b1, SS_XYZ b2)
      {
         SC.draw_quad (f1, f2, b2, b1);
      }

      private void PolygonBegin()
      {
         SC.ss_command ("begin polygon");
      }

      private void PolygonEnd()
      {
         SC.ss_command ("end");
      }

      public static void GotoRoot()
      {
         SC.ss_command ("goto root");
      }

      private void GotoBlock (string block_path)
      {
         SC.ss_command ("goto block {0}", block_path);
      }

      private void GotoBlockWithinRoof (string block_path)
      {
         SC.ss_command ("goto block \\roof\\{0}", block_path);
      }

      /// <summary>
      /// Both paths are built from CurrentWallName, so they are only meaningful while FrameOneWall
      /// has it set for the wall being framed.
      /// </summary>
      private void GotoBlockWithinCurrentWall (string block_name)
      {
         SC.ss_command ("goto block \\{0}\\{1}", CurrentWallName, block_name);
      }

      private void GotoCurrentWallBlock()
      {
         SC.ss_command ("goto block \\{0}", CurrentWallName);
      }

      private void PutPoint (SS_XYZ p)
      {
         SC.ss_command ("point {0}", p);
      }

      /// <summary>
      /// Wraps the coordinates in brackets, the form ApplySiding uses after each c-space align
      /// command so that points are given along the wall.
      /// </summary>
      private void PutCspacePoint (SS_XYZ p)
      {
         SC.ss_command ("point [{0}]", p);
      }

      private void CreateBlockAtRoot (string block_name)
      {
         SC.ss_command ("create block at-root {0}", block_name);
      }

      private void CreateObject (string p)
      {
         SC.ss_command ("create object {0}", p);
      }

      private void CreateBlock (string block_name)
      {
         SC.ss_command ("create block child {0}", block_name);
      }

      void ZoomVisible()
      {
         SC.ss_command ("zoom visible");
      }

      /// <summary>
      /// Purges only when SC.is_entity reports the path, so it can be called for an object that may
      /// not exist; DeleteBlock does the same for blocks.
      /// </summary>
      public static void DeleteObject (string path)
      {
         if (SC.is_entity (path))
            SC.ss_command ("purge object {0}", path);
      }

      public static void DeleteBlock (string path)
      {
         if (SC.is_entity (path))
            SC.ss_command ("purge block {0}", path);
      }

      private void QuickMessage (string msg)
      {
         SC.qmessage (msg, 0, 0);
      }

      /// <summary>
      /// Switch State.CV_REFRESH. Long command sequences run with it false and turn it back on
      /// before the final zoom or refresh.
      /// </summary>
      void Refresh_Enable()
      {
         State.CV_REFRESH = true;
      }

      void Refresh_Disable()
      {
         State.CV_REFRESH = false;
      }

      /// <summary>
      /// Goes to the root first, so the object is created there whatever block is current; the
      /// temporary outlines depend on this to be found by root paths such as \temp.
      /// </summary>
      public static void CreateObjectAtRoot (string object_name)
      {
         GotoRoot();
         SC.ss_command ("create object {0}", object_name);
      }

      private void CreateBlockWithinRoof (string block_name)
      {
         GotoBlock ("\\roof");
         CreateBlock (block_name);
      }

      private void GotoRoofBlock()
      {
         GotoBlock ("\\roof");
      }

      /// <summary>
      /// Returns from a wall or roof screen to the model. If a wall view had contracted an exploded
      /// drawing, it is expanded again, and the model's rendering is restored. When already in the
      /// model view, only the buttons are refreshed.
      /// </summary>
      private void GarageModel_Click(object sender, RoutedEventArgs e)
      {
         if (CurrentView != ViewOf.Garage)
         {
            CloseTheScreen();
            if (ImplodeFor2D)
            {
               SC.ss_command ("silent expand drawing factors x{0}y{1}",
                  ExpansionFactor, ExpansionFactor);
               Exploded = true;
            }
            State.CV_REFRESH = false;
            ZoomVisible();
            RenderCommand (true);
            CurrentView = ViewOf.Garage;
         }
         HandleNavigationContext();
         ImplodeFor2D = false;
      }

      /// <summary>
      /// Opens a 2D screen with the garage drawing and adds a top a-block carrying depth and width
      /// dimensions, placed 12 beyond the overhangs. The roof block is then isolated; the dimension
      /// positions come from the roof block's extents.
      /// </summary>
      private void RoofView_Click(object sender, RoutedEventArgs e)
      {
         if (CurrentView != ViewOf.Garage)
            CloseTheScreen();

         Refresh_Disable();

         SC.ss_command ("screen create twodimensions");
         SC.ss_command ("load drawing garage");
         SS_XYZ mins, maxes;
         SC.extents ("\\roof", out mins, out maxes);
         SC.ss_command ("a-block create top name xzplane");
         SC.ss_command ("a-block select xzplane");
         SC.ss_command ("set font txt");
         SC.ss_command ("set height {0}", 3);
         SC.ss_command ("set general arrow size {0}", 3);
         SC.ss_command ("set linear color text blue color line light-blue");
         SC.ss_command ("set linear offset {0}", 3);
         SC.ss_command ("set linear extension {0}", 3);
         SC.ss_command ("set linear arrows inside");
         SC.ss_command ("set linear orientation horizontal");
         String life;
         format_feet (GarageDepth, out life);
         SC.ss_command ("detail insert linear vertical two-point xyz {0},0,0 xyz {0},0,{1} distance {2} left text \"{3}\"",
            maxes.x, GarageDepth, -12-EaveOverhang, life);
         format_feet (GarageWidth, out life);
         SC.ss_command ("detail insert linear horizontal two-point xyz 0,0,{0} xyz {1},0,{0} distance {2} below text \"{3}\"",
            mins.z, GarageWidth.ToString(), -12-GableOverhang, life);
         SC.ss_command ("view select face top");
         SC.ss_command ("isolate block \\roof");

         Refresh_Enable();
         SC.ss_command ("rendering enable window drawing hidden-line");
         ZoomVisible();
         CurrentView = ViewOf.Roof;
         HandleNavigationContext();
   }

      /// <summary>
      /// Records the new height in Pending_WallHeight only; nothing is reframed until Apply_Click.
      /// </summary>
      private void WallHeightChanged (object sender, SelectionChangedEventArgs e)
      {
         double new_height;

         if ((e.AddedItems.Count > 0) && FetchComboInches (WallHeightCombo, out new_height))
         {
            Pending_WallHeight = new_height;
            HandleNavigationContext();
         }
      }

      /// <summary>
      /// Maps the combo text to a wall thickness: 2x4 gives 3.5 and 2x6 gives 5.5. Any other text
      /// leaves the pending value unchanged, and a selected item that is not a ComboBoxItem returns
      /// without refreshing the buttons.
      /// </summary>
      private void StudSizeChanged(object sender, SelectionChangedEventArgs e)
      {
         if (e.AddedItems.Count > 0)
         {
            System.Windows.Controls.ComboBoxItem item = e.AddedItems[0] as System.Windows.Controls.ComboBoxItem;
            if (item == null)
               return;
            string str = item.Content.ToString();
            if (str == "2x4")
               Pending_WallThickness = 3.5;
            else if (str == "2x6")
               Pending_WallThickness = 5.5;
         }
         HandleNavigationContext();
      }

      /// <summary>
      /// 2x8, 2x10 and 2x12 map to rafter widths of 7.25, 9.25 and 11.25.
      /// </summary>
      private void RafterWidthChanged(object sender, SelectionChangedEventArgs e)
      {
         if (e.AddedItems.Count > 0)
         {
            System.Windows.Controls.ComboBoxItem item = e.AddedItems[0] as System.Windows.Controls.ComboBoxItem;
            if (item == null)
               return;
            string str = item.Content.ToString();
            if (str == "2x8")
               Pending_RafterWidth = 7.25;
            else if (str == "2x10")
               Pending_RafterWidth = 9.25;
            else if (str == "2x12")
               Pending_RafterWidth = 11.25;
         }
         HandleNavigationContext();
      }

      private void GableOverhang_Click(object sender, SelectionChangedEventArgs e)
      {
         double new_overhang;

         if ((e.AddedItems.Count > 0) && FetchComboInches (GableOverhangCombo, out new_overhang))
         {
            Pending_GableOverhang = new_overhang;
            HandleNavigationContext();
         }
      }

      private void EaveOverhang_Click(object sender, SelectionChangedEventArgs e)
      {
         double new_overhang;

         if ((e.AddedItems.Count > 0) && FetchComboInches (EaveOverhangCombo, out new_overhang))
         {
            Pending_EaveOverhang = new_overhang;
            HandleNavigationContext();
         }
      }

      /// <summary>
      /// Toggles between the normal drawing and one expanded by ExpansionFactor in x and y.
      /// Imploding uses the reciprocal, so the two cancel.
      /// </summary>
      private void Implode_Click(object sender, RoutedEventArgs e)
      {
         if (! Exploded)
         {
            Refresh_Disable();
            SC.ss_command ("expand drawing factors x{0}y{0}", ExpansionFactor);
            Refresh_Enable();
            ZoomVisible();
            Exploded = true;
         }
         else
         {
            Refresh_Disable();
            SC.ss_command ("expand drawing factors x{0}y{0}", 1.0 / ExpansionFactor);
            Refresh_Enable();
            ZoomVisible();
            Exploded = false;
         }
         HandleNavigationContext();
      }

      /// <summary>
      /// Starts over with default dimensions and no openings, then clears the siding and roofing
      /// flags after the rebuild.
      /// </summary>
      private void NewGarage_Click (object sender, RoutedEventArgs e)
      {
         InitializeStructures();
         FrameGarage();
         RenderCommand (true);
         GarageIsBuilt = true;
         SidingApplied = false;
         RoofingApplied = false;
         HandleNavigationContext();
      }

      /// <summary>
      /// Accepts the six listed texts from 20 to 45 degrees. Unlike the stud and rafter handlers,
      /// it refreshes the buttons only when an item was added.
      /// </summary>
      private void PitchChanged(object sender, SelectionChangedEventArgs e)
      {
         if (e.AddedItems.Count > 0)
         {
            System.Windows.Controls.ComboBoxItem item = e.AddedItems[0] as System.Windows.Controls.ComboBoxItem;
            if (item == null)
               return;
            string str = item.Content.ToString();
            if (str == "20 degrees")
               Pending_Pitch = 20.0;
            else if (str == "25 degrees")
               Pending_Pitch = 25.0;
            else if (str == "30 degrees")
               Pending_Pitch = 30.0;
            else if (str == "35 degrees")
               Pending_Pitch = 35.0;
            else if (str == "40 degrees")
               Pending_Pitch = 40.0;
            else if (str == "45 degrees")
               Pending_Pitch = 45.0;
            HandleNavigationContext();
         }
      }

      /// <summary>
      /// Only the first keystroke after a parse needs to refresh the buttons. Later keystrokes
      /// return early until FetchGarageWidth clears the flag.
      /// </summary>
      private void WidthCharacterChanged (object sender, TextChangedEventArgs e)
      {
         if (PossibleChangeInWidth || !GarageIsBuilt)
            return;
         PossibleChangeInWidth = true;
         HandleNavigationContext();
      }

      private void DepthCharacterChanged (object sender, TextChangedEventArgs e)
      {
         if (PossibleChangeInDepth || !GarageIsBuilt)
            return;
         PossibleChangeInDepth = true;
         HandleNavigationContext();
      }

      /// <summary>
      /// Parses the depth box in feet, clamps it to 8 through 60 and stores the result in inches.
      /// Text that does not parse keeps the old pending value. The box is rewritten from the
      /// pending value, so 75 becomes 60 (720 inches) and "abc" reverts to the last accepted depth.
      /// The flag is cleared after the rewrite because setting Text raises TextChanged, whose
      /// handler would otherwise leave it set.
      /// </summary>
      private void FetchGarageDepth()
      {
         double dimension;

         if (double.TryParse (DepthTextBox.Text, out dimension))
         {
            if (dimension < 8.0)
               dimension = 8.0;
            else if (dimension > 60.0)
               dimension = 60.0;
            Pending_GarageDepth = dimension * 12.0;
         }
         DepthTextBox.Text = (Pending_GarageDepth/12.0).ToString();
         PossibleChangeInDepth = false;
      }

      /// <summary>
      /// Commits the typed depth to the pending value and clears the help text shown by
      /// Depth_GotFocus.
      /// </summary>
      private void DepthTextChanged (object sender, RoutedEventArgs e)
      {
         FetchGarageDepth();
         HandleNavigationContext();
         MyMessage (" ");
      }
     
      /// <summary>
      /// Same as FetchGarageDepth, with a 40 foot maximum.
      /// </summary>
      private void FetchGarageWidth()
      {
         double dimension;

         if (double.TryParse (WidthTextBox.Text, out dimension))
         {
            if (dimension < 8.0)
               dimension = 8.0;
            else if (dimension > 40.0)
               dimension = 40.0;
            Pending_GarageWidth = dimension * 12.0;
         }
         WidthTextBox.Text = (Pending_GarageWidth/12.0).ToString();
         PossibleChangeInWidth = false;
      }

      private void WidthTextChanged (object sender, RoutedEventArgs e)
      {
         FetchGarageWidth();
         HandleNavigationContext();
         MyMessage (" ");
      }

      private void RearLeft_Click(object sender, RoutedEventArgs e)
      {
         GotoView ("isometric rear left top");
      }

      private void Rear_Click(object sender, RoutedEventArgs e)
      {
         GotoView ("face rear");
      }

      private void RearRight_Click(object sender, RoutedEventArgs e)
      {
         GotoView ("isometric rear right top");
      }

      private void Left_Click(object sender, RoutedEventArgs e)
      {
         GotoView ("face left");
      }

      private void Top_Click(object sender, RoutedEventArgs e)
      {
         GotoView("face top");
      }

      private void Right_Click(object sender, RoutedEventArgs e)
      {
         GotoView ("face right");
      }

      private void FrontLeft_Click(object sender, RoutedEventArgs e)
      {
         GotoView("isometric front left top");
      }

      private void Front_Click(object sender, RoutedEventArgs e)
      {
         GotoView("face front");
      }

      private void FrontRight_Click(object sender, RoutedEventArgs e)
      {
         GotoView("isometric front right top");
      }

      /// <summary>
      /// Selects a named view with refresh off, then zooms to fit.
      /// </summary>
      private void GotoView(string where)
      {
         Refresh_Disable();
         SC.ss_command("view select " + where);
         Refresh_Enable();
         ZoomVisible();
      }

      /// <summary>
      /// A wall view always works on an unexpanded drawing. An exploded model is contracted first,
      /// and ImplodeFor2D is set so GarageModel_Click can expand it again.
      /// </summary>
      private void DisplayFrontWall_Click (object sender, RoutedEventArgs e)
      {
         if (Exploded)
         {
            SC.ss_command ("silent expand drawing factors x{0}y{0}", 1.0/ExpansionFactor);
            Exploded = false;
            ImplodeFor2D = true;
         }
         Display_2D_Wall (FindWall (WallID.Front), ViewOf.FrontWall);
      }

      private void DisplayRearWall_Click (object sender, RoutedEventArgs e)
      {
         if (Exploded)
         {
            SC.ss_command ("silent expand drawing factors x{0}y{0}", 1.0/ExpansionFactor);
            Exploded = false;
            ImplodeFor2D = true;
         }
         Display_2D_Wall (FindWall (WallID.Rear), ViewOf.RearWall);
      }

      private void DisplayLeftWall_Click (object sender, RoutedEventArgs e)
      {
         if (Exploded)
         {
            SC.ss_command ("silent expand drawing factors x{0}y{0}", 1.0/ExpansionFactor);
            Exploded = false;
            ImplodeFor2D = true;
         }
         Display_2D_Wall (FindWall (WallID.Left), ViewOf.LeftWall);
      }

      private void DisplayRightWall_Click (object sender, RoutedEventArgs e)
      {
         if (Exploded)
         {
            SC.ss_command ("silent expand drawing factors x{0}y{0}", 1.0/ExpansionFactor);
            Exploded = false;
            ImplodeFor2D = true;
         }
         Display_2D_Wall (FindWall (WallID.Right), ViewOf.RightWall);
      }

      /// <summary>
      /// Opens a 2D screen and frames the wall there flat in its own frame (mode 2). It adds a
      /// title, an overall height dimension, an overall length dimension and a chain of dimensions
      /// across the openings, then preselects the opening size combos from the wall's openings.
      /// CurrentView is set last, which disables the model-only controls.
      /// </summary>
      private void Display_2D_Wall (WALL wall, ViewOf what)
      {
         CurrentlyDisplayedWall = wall;
         OPENING op;
         String life, named;
         SS_XYZ xyz_dim1, xyz_dim2;
         SS_XYZ xyz1, xyz2;
         double textsize;

         switch (what)
         {
            case ViewOf.FrontWall: named = "Front Wall"; break;
            case ViewOf.RightWall: named = "Right Wall"; break;
            case ViewOf.RearWall:   named = "Rear Wall"; break;
            case ViewOf.LeftWall:   named = "Left Wall"; break;
            default: named = "ERROR"; break;
         }

         if (CurrentView != ViewOf.Garage)
            CloseTheScreen();
         Refresh_Disable();

         SC.ss_command ("screen create twodimensions");
         SC.ss_command ("newname drawing dimensioning");
         SC.ss_command ("units notation architectural");
         SC.ss_command ("units measure inches");
         FrameOneWall (wall, 2);
         // The first returned corner supplies the overall height and length for the dimension
         // texts; the second supplies the start of the opening chain and the title's x. The text
         // height is a tenth of the difference between their y values.
         SC.extents ("\\", out xyz_dim1, out xyz_dim2);
         xyz1 = xyz_dim2;
         xyz1.y = xyz_dim1.y + 12;
         textsize = (xyz_dim1.y - xyz_dim2.y) * .1;
         SC.ss_command ("pen current color blue linestyle solid width 1");
         SC.ss_command ("text property horizontal left");
         SC.ss_command ("text property height {0} spacing 0 aspect 1 unslanted", textsize);
         SC.ss_command ("text property underscore none");
         SC.ss_command ("text property truetype Arial weight 400 italic disable fill enable");
         SC.ss_command ("text property x-axis 1,0,0 y-axis 0,1,0");
         SC.ss_command ("at {0}", xyz1.ToString());
         SC.ss_command ("text insert line \"{0}\"  ", named);
         SC.ss_command ("a-block create front name xyplane");
         SC.ss_command ("a-block select xyplane");
         SC.ss_command ("set font txt");
         SC.ss_command ("set height {0}", 3);
         SC.ss_command ("set general arrow size {0}", 3);
         SC.ss_command ("set linear color text blue color line light-blue");
         SC.ss_command ("set linear offset {0}", 3);
         SC.ss_command ("set linear extension {0}", 3);
         SC.ss_command ("set linear arrows inside");
         SC.ss_command ("set linear orientation horizontal");
         format_feet (xyz_dim1.y, out life);
         xyz1 = xyz_dim1;
         xyz1.x = 0;
         SC.ss_command ("detail insert linear vertical two-point xyz 0,0,0 xyz {0} distance {1} left text \"{2}\"",
            xyz1.ToString(), -12, life);
         format_feet (xyz_dim1.x, out life);
         xyz1 = xyz_dim1;
         xyz1.y = 0;
         // The overall length dimension moves down to -24 when the wall has openings, so it sits
         // below the chain drawn at -12.
         SC.ss_command ("detail insert linear horizontal two-point xyz 0,0,0 xyz {0} distance {1} below text \"{2}\"",
            xyz1.ToString(), (wall.Openings.Count<1)?-12:-24, life);
         if (wall.Openings.Count > 0)
         {
            xyz1 = xyz_dim2;
            // Each pass finds the opening with the smallest location greater than the current x,
            // dimensions the wall segment up to its left gap edge and the opening including both
            // gaps, then moves x to the opening's right gap edge. On a 192 wall whose chain starts
            // at 0, one opening at 50 with width 36 gives 0 to 49.5, 49.5 to 86.5 and 86.5 to 192.
            // An opening whose location is not beyond the previous opening's right edge, such as a
            // second one at the same location, is never picked.
            while (true)  // Ye olde sortino algorithm
            {
               op = null;
               foreach (OPENING openining in wall.Openings)
               {
                  if (openining.location > xyz1.x)
                  {
                     if (op == null)
                        op = openining;
                     else if (openining.location < op.location)
                        op = openining;
                  }
               }
               if (op == null)
                  break;
               xyz2 = xyz1;
               xyz2.x = op.location - op.left_right_gap;
               format_feet (xyz2.x - xyz1.x, out life);
               SC.ss_command ("detail insert linear horizontal two-point xyz {0} xyz {1} distance {2} below text \"{3}\"", xyz1.ToString(),
                  xyz2.ToString(), -12, life);
               xyz1 = xyz2;
               xyz2.x = xyz2.x + (op.width + 2 * op.left_right_gap);
               format_feet (xyz2.x - xyz1.x, out life);
               SC.ss_command ("detail insert linear horizontal two-point xyz {0} xyz {1} distance {2} below text \"{3}\"", xyz1.ToString(),
                  xyz2.ToString(), -12, life);
               xyz1 = xyz2;
            }
            xyz2 = xyz1;
            xyz2.x = xyz_dim1.x;
            format_feet (xyz2.x - xyz1.x, out life);
            SC.ss_command ("detail insert linear horizontal two-point xyz {0} xyz {1} distance {2} below text \"{3}\"", xyz1.ToString(),
               xyz2.ToString(), -12, life);
         }

         //  Set up menu items in the controls box
         foreach (OPENING opening in wall.Openings)
         {
            // When several openings share a type, the last one in the list decides the combo
            // selections.
            switch (opening.type)
            {
               case OpeningType.WINDOW:
                  ChooseComboInches (WindowWidthCombo, opening.width);
                  ChooseComboInches (WindowHeightCombo, opening.height);
                  ChooseComboInches (WindowSillHeightCombo, opening.above_ground);
               break;
               case OpeningType.DOOR:
                  ChooseComboInches (DoorWidth, opening.width);
                  ChooseComboInches (DoorHeight, opening.height);
               break;
               case OpeningType.CARDOOR:
                  ChooseComboInches (CarDoorWidth, opening.width);
                  ChooseComboInches (CarDoorHeight, opening.height);
                break;
            }
         }
         Refresh_Enable();
         ZoomVisible();
         CurrentView = what;      // <<<< important. Disables certain things.
         HandleNavigationContext();
      }

      /// <summary>
      /// Commits the pending values. Width, depth, wall height, wall thickness or a current
      /// explosion counts as a big change and rebuilds the whole garage; rafter width, overhangs
      /// and pitch rebuild only the roof. Siding and roofing are removed first in both cases and
      /// their flags become false, so they have to be applied again. NewDimensions runs before the
      /// new width and depth are stored, while the walls still hold the old ones.
      /// </summary>
      private void Apply_Click (object sender, RoutedEventArgs e)
      {
         bool big_change = false;
         bool small_change = false;

         if (!GarageIsBuilt)
            return;
         if (Exploded)
         {
            big_change = true;
            Exploded = false;
         }
         // The boxes are parsed here as well, so text typed without leaving the box is still
         // applied.
         FetchGarageWidth();
         FetchGarageDepth();
         if ((GarageWidth != Pending_GarageWidth) || (GarageDepth != Pending_GarageDepth))
         {
            NewDimensions (Pending_GarageWidth, Pending_GarageDepth);
            GarageWidth = Pending_GarageWidth;
            GarageDepth = Pending_GarageDepth;
            big_change = true;
         }
         if (WallHeight != Pending_WallHeight)
         {
            WallHeight = Pending_WallHeight;
            big_change = true;
         }
         if (WallThickness != Pending_WallThickness)
         {
            WallThickness = Pending_WallThickness;
            big_change = true;
         }
         if (RafterWidth != Pending_RafterWidth)
         {
            RafterWidth = Pending_RafterWidth;
            small_change = true;
         }
         if (GableOverhang != Pending_GableOverhang)
         {
            GableOverhang = Pending_GableOverhang;
            small_change = true;
         }
         if (EaveOverhang != Pending_EaveOverhang)
         {
            EaveOverhang = Pending_EaveOverhang;
            small_change = true;
         }
         if (Pitch != Pending_Pitch)
         {
            Pitch = Pending_Pitch;
            small_change = true;
         }
         if (!big_change && !small_change)
         {
            HandleNavigationContext();
            return;
         }
         Refresh_Disable();
         if (big_change)
         {
            if (SidingApplied)
                  RemoveSiding ();
            if (RoofingApplied)
               RemoveRoofing ();
            FrameGarage();
            ZoomVisible();
         }
         else if (small_change)
         {
            if (SidingApplied)
                  RemoveSiding ();
            if (RoofingApplied)
               RemoveRoofing ();
            FrameRoof();
         }
         Refresh_Enable();
         RenderCommand (true);
         HandleNavigationContext();
      }

      /// <summary>
      /// Sets the checked state, highlight, enablement and visibility of the navigation buttons,
      /// toggles and data panels from CurrentView, Exploded, SidingApplied and RoofingApplied. It
      /// does nothing before the first build. Siding and roofing cannot be toggled while the
      /// drawing is exploded, and Explode is unavailable while either is applied.
      /// </summary>
      private void HandleNavigationContext()
      {
         if (!GarageIsBuilt)
            return;

         button_frontwall.IsChecked = (CurrentView == ViewOf.FrontWall);
         button_model.IsChecked = (CurrentView == ViewOf.Garage);
         button_leftwall.IsChecked = (CurrentView == ViewOf.LeftWall);
         button_rearwall.IsChecked = (CurrentView == ViewOf.RearWall);
         button_rightwall.IsChecked = (CurrentView == ViewOf.RightWall);
         button_roofview.IsChecked = (CurrentView == ViewOf.Roof);

         button_siding.IsEnabled = ((CurrentView == ViewOf.Garage) && !Exploded);
         button_siding.IsChecked = SidingApplied;
         button_roofing.IsEnabled = ((CurrentView == ViewOf.Garage) && !Exploded);
         button_roofing.IsChecked = RoofingApplied;
         button_explode.IsEnabled = ((CurrentView == ViewOf.Garage) && !SidingApplied && !RoofingApplied);
         button_explode.IsChecked = Exploded;
         MajorLabels.IsEnabled = (CurrentView == ViewOf.Garage);
         DataArea.IsEnabled = (CurrentView == ViewOf.Garage);
         ApplyArea.IsEnabled = (CurrentView == ViewOf.Garage);
         ViewButtonsArea.IsEnabled = (CurrentView == ViewOf.Garage);
         ApplyButton.IsEnabled = ((CurrentView == ViewOf.Garage) && ChangeIsPending());

         if (Exploded)
         {
            button_explode.ToolTip = "Implode drawing";
            button_explode.Content = "Implode";
            button_explode.Background = LowerButtonHighlight;
         }
         else
         {
            button_explode.ToolTip = "Explode drawing";
            button_explode.Content = "Explode";
            button_explode.Background = LowerButtonNormal;
         }
         if (SidingApplied)
         {
            button_siding.ToolTip = "Remove siding";
            button_siding.Background = LowerButtonHighlight;
         }
         else
         {
            button_siding.ToolTip = "Apply siding";
            button_siding.Background = LowerButtonNormal;
         }
         if (RoofingApplied)
         {
            button_roofing.ToolTip = "Remove roofing";
            button_roofing.Background = LowerButtonHighlight;
         }
         else
         {
            button_roofing.ToolTip = "Apply roofing";
            button_roofing.Background = LowerButtonNormal;
         }

         button_frontwall.Background = (CurrentView == ViewOf.FrontWall) ? UpperButtonHighlight : UpperButtonNormal;
         button_model.Background = (CurrentView == ViewOf.Garage) ? UpperButtonHighlight : UpperButtonNormal;
         button_leftwall.Background = (CurrentView == ViewOf.LeftWall) ? UpperButtonHighlight : UpperButtonNormal;
         button_rearwall.Background = (CurrentView == ViewOf.RearWall) ? UpperButtonHighlight : UpperButtonNormal;
         button_rightwall.Background = (CurrentView == ViewOf.RightWall) ? UpperButtonHighlight : UpperButtonNormal;
         button_roofview.Background = (CurrentView == ViewOf.Roof) ? UpperButtonHighlight : UpperButtonNormal;

         if (CurrentView == ViewOf.Garage)
         {
            GarageData.Visibility = Visibility.Visible;
            OpeningData.Visibility = Visibility.Hidden;
            button_explode.Visibility = Visibility.Visible;
            button_roofing.Visibility = Visibility.Visible;
            button_siding.Visibility = Visibility.Visible;
         }
         else
         {
            GarageData.Visibility = Visibility.Hidden;
            button_explode.Visibility = Visibility.Collapsed;
            button_roofing.Visibility = Visibility.Collapsed;
            button_siding.Visibility = Visibility.Collapsed;
            if (CurrentView == ViewOf.Roof)
               OpeningData.Visibility = Visibility.Hidden;
            else
            {
               OpeningData.Visibility = Visibility.Visible;
               bool enableHide = false;
               // Remove is enabled only when the displayed wall has an opening to remove.
               if ((CurrentlyDisplayedWall != null) && (CurrentlyDisplayedWall.Openings.Count > 0))
                  enableHide = true;
               RemoveOpeningButton.IsEnabled = enableHide;
            }
         }
      }

      private void AssignToPending()
      {
         Pending_GarageWidth =      GarageWidth;
         Pending_GarageDepth =      GarageDepth;
         Pending_GarageHeight =     GarageHeight;
         Pending_WallThickness =    WallThickness;
         Pending_WallHeight =       WallHeight;
         Pending_StudSpacing =      StudSpacing;
         Pending_RafterWidth =      RafterWidth;
         Pending_GableOverhang =    GableOverhang;
         Pending_EaveOverhang =     EaveOverhang;
         Pending_Pitch =            Pitch;
      }

      /// <summary>
      /// The possible-change flags count as pending, so Apply stays enabled while width or depth
      /// text is still being typed.
      /// </summary>
      private bool ChangeIsPending()
      {  // We keep the pending fields updated, so this shouldn't require any work
         if (PossibleChangeInWidth || PossibleChangeInDepth ||
            (Pending_GarageWidth != GarageWidth) || 
            (Pending_GarageDepth != GarageDepth) || 
            (Pending_GarageHeight != GarageHeight) || 
            (Pending_WallThickness != WallThickness) || 
            (Pending_WallHeight != WallHeight) || 
            (Pending_StudSpacing != StudSpacing) || 
            (Pending_RafterWidth != RafterWidth) || 
            (Pending_GableOverhang != GableOverhang) || 
            (Pending_EaveOverhang != EaveOverhang) || 
            (Pending_Pitch != Pitch))
               return true;
         return false;
      }

      private void Roofing_Click(object sender, RoutedEventArgs e)
      {
         if (RoofingApplied)
            RemoveRoofing();
         else
            ApplyRoofing();
         RenderCommand (true);
         HandleNavigationContext();
      }

      private void Siding_Click(object sender, RoutedEventArgs e)
      {
         if (SidingApplied)
            RemoveSiding();
         else
            ApplySiding();
         RenderCommand (true);
         HandleNavigationContext();
      }

      private void RemoveRoofing()
      {
         Refresh_Disable();
         DeleteObject ("\\roofing");
         RoofingApplied = false;
         Refresh_Enable();
      }

      /// <summary>
      /// Draws a six-point roof section, 0.5 thick across the slope (0.5/cos Pitch vertically),
      /// from eave fascia over the apex to the other eave fascia, and sweeps it the depth plus two
      /// gable overhangs and fascia. Defaults: the apex underside sits at y 96 + 53.41 + 10.68 =
      /// 160.09 and z 253.5, and the eave points at x -13.5 and 205.5, y 96.87. The 267 sweep ends
      /// at z -13.5, like the ridge.
      /// </summary>
      private void ApplyRoofing()
      {
         SS_XYZ[] tarpaulin = new SS_XYZ[6];
         double cap = SC.dtan (Pitch) * (Inside_X_Span/2) + RafterWidth/SC.dcos (Pitch);

         tarpaulin[4].x = GarageWidth/2;
         tarpaulin[4].y = cap + WallHeight;
         tarpaulin[4].z = GableOverhang + FasciaThickness + GarageDepth;
         tarpaulin[1] = tarpaulin[4];
         tarpaulin[1].y += 0.5/SC.dcos (Pitch);
         tarpaulin[5] = tarpaulin[4];
         tarpaulin[5].x = -EaveOverhang - FasciaThickness;
         tarpaulin[5].y = tarpaulin[4].y - GarageWidth/2*SC.dtan (Pitch) - (EaveOverhang + FasciaThickness)*SC.dtan (Pitch);
         tarpaulin[0] = tarpaulin[5];
         tarpaulin[0].y += 0.5/SC.dcos (Pitch);
         tarpaulin[3] = tarpaulin[5];
         tarpaulin[3].x = GarageWidth - tarpaulin[3].x;
         tarpaulin[2] = tarpaulin[3];
         tarpaulin[2].y += 0.5/SC.dcos (Pitch);
         CreateObjectAtRoot ("temp");
         SC.draw_polygon (tarpaulin);
         GotoRoot();
         SC.ss_command ("sweep linear object \\temp points 0 0,0,{0} scale 1 color {1} fill-color {1} name roofing", -(GarageDepth + 2*(GableOverhang + FasciaThickness)), RoofingColor);
         RoofingApplied = true;
      }

      /// <summary>
      /// Purges every root object whose name starts with shell or frame, which covers the siding
      /// shell and the trim of every opening.
      /// </summary>
      private void RemoveSiding()
      {
         SC.ss_command ("silent purge object \\shell*");
         SC.ss_command ("silent purge object \\frame*");
         SidingApplied = false;
      }

      private void ReplaceSiding()
      {  // Purge any existing siding, and recreate it
         RemoveSiding();
         ApplySiding();
      }

      /// <summary>
      /// Builds the siding as solids at root. First a box around the footprint as high as the
      /// walls, then two 0.5 thick gable triangles, holed where the ridge passes and united into
      /// the box. For each wall it then cuts a hole for every opening and adds trim strips around
      /// it. Openings are placed in a c-space aligned to the wall, with the origin at the wall's
      /// start corner and x toward the next corner, so location and above_ground are used as
      /// stored.
      /// </summary>
      private void ApplySiding()
      {
         Refresh_Disable();
         CreateObjectAtRoot ("temp");
         SS_XYZ temp;

         SC.xyz_clear (out temp);
         PolygonBegin();
         PutPoint (temp);
         temp.z = GarageDepth;
         PutPoint (temp);
         temp.x = GarageWidth;
         PutPoint (temp);
         temp.z = 0;
         PutPoint (temp);
         PolygonEnd();
         GotoRoot();
         SC.ss_command ("offset polygon \\temp.1 outset distance 0.5");
         SC.ss_command ("sweep linear object \\temp points 0 0,{0} scale 1 color r200g100b80 fill-color r200g100b80 name shell", WallHeight);
         CreateObjectAtRoot ("temp");
         SS_XYZ p1, p2, p3;
         PolygonBegin();
         SC.xyz_clear (out temp);
         temp.y = WallHeight;
         temp.z = GarageDepth;
         p3 = temp;
         PutPoint (temp);
         // The gable triangle starts (RafterWidth - GableWidth)/cos Pitch above the wall top (6.64
         // by default) and peaks at mid-width, a further W/2 * tan Pitch higher (55.43).
         temp.y += (RafterWidth - GableWidth) / SC.dcos (Pitch);
         p1 = temp;
         PutPoint (temp);
         temp.x += GarageWidth/2;
         temp.y += GarageWidth/2 * SC.dtan (Pitch);
         PutPoint (temp);
         p1.x += GarageWidth;
         PutPoint (p1);
         p3.x += GarageWidth;
         PutPoint (p3);
         PolygonEnd();
         GotoRoot();
         SC.ss_command ("sweep linear object \\temp points 0 0,0,0.5 scale 1 color {0} fill-color {0} name delta", SidingColor);
         // make a hole where the ridge is, so that there won't be interference.
         SC.ss_command ("solid trim object \\delta object \\roof\\ridge");
         SC.ss_command ("copy object \\delta* mirror xy-plane {0}", Z_Span/2);
         SC.ss_command ("solid union object \\shell object \\delta1");
         SC.ss_command ("solid union object \\shell1 object \\delta2");

         foreach (WALL w in Walls)
         {
            switch (w.ID)
            {
               case WallID.Front:
                  SC.ss_command ("c-space align axes origin 0,0,{0} x-axis {1},0,{0} y-axis 0,100,{0}", GarageDepth, GarageWidth);
               break;
               case WallID.Right:
                  SC.ss_command ("c-space align axes origin {0},0,{1} x-axis {0},0,0 y-axis {0},100,{1}", GarageWidth, GarageDepth);
               break;
               case WallID.Rear:
                  SC.ss_command ("c-space align axes origin {0},0,0 x-axis 0,0,0 y-axis {0},100,0", GarageWidth);
               break;
               case WallID.Left:
                  SC.ss_command ("c-space align axes origin 0,0,0 x-axis 0,0,{0} y-axis 0,100,0", GarageDepth);
               break;
            }

            // Process all the openings here
            foreach (OPENING op in w.Openings)
            {
               // The hole has the opening's own size, without the framing gaps. It starts at
               // c-space z -1 and is swept 100 through the shell.
               CreateObjectAtRoot ("temp");
               PolygonBegin();
               SC.xyz_clear (out temp);
               temp.z = -1.0;
               temp.x = op.location;
               if (op.type == OpeningType.WINDOW)
                  temp.y = op.above_ground;
               else
                  temp.y = 0.0;
               PutCspacePoint (temp);
               temp.y = temp.y + op.height;
               PutCspacePoint (temp);
               temp.x = temp.x + op.width;
               PutCspacePoint (temp);
               temp.y = temp.y - op.height;
               PutCspacePoint (temp);
               PolygonEnd();
               SC.ss_command ("sweep linear object \\temp points [0,0,0] [0,0,100] scale 1 color r200g100b80 fill-color r200g100b80 name opening");
               SC.ss_command ("solid difference object \\shell# object \\opening");
               DeleteObject ("\\opening");
               // Trim: a FrameSize strip left of the opening, mirrored about the vertical plane x
               // = location + width/2 to make the right side, then a head strip across the top
               // spanning the width plus both side strips.
               CreateObjectAtRoot ("temp");
               PolygonBegin();
               SC.xyz_clear (out temp);
               temp.z = 0.5;
               temp.x = op.location - FrameSize;
               if (op.type == OpeningType.WINDOW)
                  temp.y = op.above_ground;
               else
                  temp.y = 0.0;
               PutCspacePoint (temp);
               temp.y = temp.y + op.height;
               p1 = temp;
               PutCspacePoint (temp);
               temp.x = temp.x + FrameSize;
               PutCspacePoint (temp);
               temp.y = temp.y - op.height;
               PutCspacePoint (temp);
               PolygonEnd();
               SC.ss_command ("sweep linear object \\temp points [0,0,0] [0,0,.5] scale 1 color {0} fill-color {0} name frame", FrameColor);
               SC.xyz_clear (out temp); temp.x = op.location + op.width/2; p2 = temp; p3 = temp;
               p2.y = p2.y + 1.0;
               p3.z = p3.z + 1.0;
               SC.ss_command ("copy object \\frame# mirror plane [{0}] [{1}] [{2}]", temp.ToString(), p2.ToString(), p3.ToString());
               CreateObjectAtRoot ("temp");
               PolygonBegin();
               PutCspacePoint (p1);
               p1.y = p1.y + FrameSize;
               PutCspacePoint (p1);
               p1.x = p1.x + (op.width + 2 * FrameSize);
               PutCspacePoint (p1);
               p1.y = p1.y - FrameSize;
               PutCspacePoint (p1);
               PolygonEnd();
               SC.ss_command ("sweep linear object \\temp points [0,0,0] [0,0,.5] scale 1 color {0} fill-color {0} name frame", FrameColor);
               // Windows also get a copy mirrored about the horizontal plane through mid-height
               // (above_ground + height/2).
               if (op.type == OpeningType.WINDOW)
               {
                  SC.xyz_clear (out temp);
                  temp.y = op.above_ground + op.height/2; p2 = temp; p3 = temp;
                  p2.x = p2.x + 1.0;
                  p3.z = p3.z + 1.0;
                  SC.ss_command ("copy object \\frame# mirror plane [{0}] [{1}] [{2}]", temp.ToString(), p2.ToString(), p3.ToString());
               }
            }
         }
         Refresh_Enable();
         SidingApplied = true;
      }

      /// <summary>
      /// Reads the window size and sill height from the combos and stops if any of them fails to
      /// parse. OpeningPlacer then positions the new window on the displayed wall, and only a
      /// confirmed placement is attached.
      /// </summary>
      private void InsertWindow_Click(object sender, RoutedEventArgs e)
      {
         double width, height, sillheight;
         if (! FetchComboInches (WindowWidthCombo, out width))
            return;
         if (! FetchComboInches (WindowHeightCombo, out height))
            return;
         if (! FetchComboInches (WindowSillHeightCombo, out sillheight))
            return;

         OpeningPlacer Placer = new OpeningPlacer ("Position window by dragging, Return=Ok or Escape=Cancel");
         OPENING new_window = new OPENING (OpeningType.WINDOW, width, height, 0);
         new_window.above_ground = sillheight;

         if (Placer.DoModalPlacement (this, viewbox1, CurrentlyDisplayedWall, ref new_window))
            AttachOpening (new_window);
      }

      /// <summary>
      /// Adds the opening, returns to the model screen, rebuilds the siding if present, reframes
      /// the wall in world space and reopens the same wall view. CurrentView is saved first because
      /// CloseTheScreen resets it to Garage.
      /// </summary>
      private void AttachOpening (OPENING hole)
      {
         ViewOf save = CurrentView;  // because the close will cause ambiguity
         CurrentlyDisplayedWall.Openings.Add (hole);
         Refresh_Disable();
         CloseTheScreen();
         if (SidingApplied)
            ReplaceSiding();
         FrameOneWall (CurrentlyDisplayedWall, 3);
         Display_2D_Wall (CurrentlyDisplayedWall, save);
      }

      /// <summary>
      /// Wall length (width for front and rear, depth for the sides) and GarageHeight; throws for
      /// an unknown ID.
      /// </summary>
      public void GetWallDimensions (WALL w, out double width, out double height)
      {
         switch (w.ID)
         {
            case WallID.Front:
            case WallID.Rear:
               width = GarageWidth; height = GarageHeight;
               break;
            case WallID.Right:
            case WallID.Left:
               width = GarageDepth; height = GarageHeight;
               break;
            default:
               throw new System.InvalidOperationException("Invalid wall identifier");
         }
      }

      private void InsertDoor_Click(object sender, RoutedEventArgs e)
      {
         double width, height;
         if (! FetchComboInches (DoorWidth, out width))
            return;
         if (! FetchComboInches (DoorHeight, out height))
            return;

         OpeningPlacer Placer = new OpeningPlacer ("Position door by dragging, Return=Ok or Escape=Cancel");
         OPENING new_door = new OPENING (OpeningType.DOOR, width, height, 0);
         if (Placer.DoModalPlacement (this, viewbox1, CurrentlyDisplayedWall, ref new_door))
            AttachOpening (new_door);
      }

      private void InsertCarDoor_Click(object sender, RoutedEventArgs e)
      {
         double width, height;
         if (! FetchComboInches (CarDoorWidth, out width))
            return;
         if (! FetchComboInches (CarDoorHeight, out height))
            return;

         OpeningPlacer Placer = new OpeningPlacer ("Position car door by dragging, Return=Ok or Escape=Cancel");
         OPENING new_cardoor = new OPENING (OpeningType.CARDOOR, width, height, 0);
         if (Placer.DoModalPlacement (this, viewbox1, CurrentlyDisplayedWall, ref new_cardoor))
            AttachOpening (new_cardoor);
      }

      private void Uncollapse()
      {
         DoorGroupBox.Visibility = Visibility.Visible;
         CarDoorGroupBox.Visibility = Visibility.Visible;
         WindowGroupBox.Visibility = Visibility.Visible;
         RemoveOpeningButton.Visibility = Visibility.Visible;
      }

      /// <summary>
      /// OpeningSelector returns the index of the opening to remove, or -1 for none. A removal is
      /// followed by the same rebuild as in AttachOpening.
      /// </summary>
      private void RemoveOpening_Click(object sender, RoutedEventArgs e)
      {
         OpeningSelector Selector = new OpeningSelector ("Move over an opening and click to remove it.");
         int index = Selector.DoModalSelection (this, engineHost, CurrentlyDisplayedWall);
         if (index != -1)
         {
            CurrentlyDisplayedWall.Openings.RemoveAt (index);
            ViewOf save = CurrentView;
            Refresh_Disable();
            CloseTheScreen();
            if (SidingApplied)
               ReplaceSiding();
            FrameOneWall (CurrentlyDisplayedWall, 3);
            Refresh_Enable();
            Display_2D_Wall (CurrentlyDisplayedWall, save);
         }
         else
         {
            Refresh_Enable();
            ZoomVisible();
         }
         HandleNavigationContext();
      }

      /// <summary>
      /// Selects the first item whose text parses to a value that SC.equal_double reports equal to
      /// value. If none matches, the selection is left unchanged.
      /// </summary>
      private void ChooseComboInches (System.Windows.Controls.ComboBox cb, double value)
      {
         double val2;
         string temp;

         foreach (System.Windows.Controls.ComboBoxItem item in cb.Items)
         {
            temp = item.Content.ToString().Trim();
            if (ParseComboInches (temp, out val2))
            {
               if (SC.equal_double (value, val2))
               {
                  cb.SelectedItem = item;
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Returns false when nothing is selected, the selected item is not a ComboBoxItem, or its
      /// text does not parse.
      /// </summary>
      private bool FetchComboInches (System.Windows.Controls.ComboBox cb, out double value)
      {
         value = 0;
         System.Windows.Controls.ComboBoxItem item = cb.SelectedItem as System.Windows.Controls.ComboBoxItem;
         if (item == null)
            return false;
         string temp = item.Content.ToString().Trim();
         return ParseComboInches (temp, out value);

      }

      /// <summary>
      /// Reads text of the form number, space, unit. The part before the first space is the number,
      /// and a unit of exactly "feet" multiplies it by 12; any other unit leaves the value in
      /// inches. "3 feet" and "36 inches" both give 36. Text with no space, or starting with one,
      /// returns false.
      /// </summary>
      private bool ParseComboInches (string str, out double value)
      {
         value = 0;
         if (str.Length < 1)
            return false;
         string numeric;
         int ii = str.IndexOf (' ');
         if (ii >= 0)
            numeric = str.Substring (0, ii);
         else numeric = "";
         if (numeric.Length < 1)
            return false;
         if (! double.TryParse (numeric, out value))
            return false;
         numeric = str.Substring (ii).Trim();
         if (numeric == "feet")
            value *= 12.0;
         return true;
      }

      /// <summary>
      /// Returns the first wall with the given ID, or null if there is none.
      /// </summary>
      private WALL FindWall (WallID wid)
      {
         foreach (WALL w in Walls)
         {
            if (wid == w.ID)
            {
               return w;
            }
         }
         return null;
      }

      /// <summary>
      /// Returns the previous wall in Walls order, wrapping from the first to the last, or null if
      /// w is not in the list.
      /// </summary>
      private WALL wall_before (WALL w)
      {
         int index = 0;

         index = Walls.IndexOf (w);
         if (index < 0)
            return null;
         int nindex;
         if (index == 0)
            nindex = Walls.Count - 1;
         else
            nindex = index - 1;
         return Walls[nindex];
      }

      /// <summary>
      /// Returns the next wall in Walls order, wrapping from the last to the first, or null if w is
      /// not in the list.
      /// </summary>
      private WALL wall_after(WALL w)
      {
         int index = 0;

         index = Walls.IndexOf (w);
         if (index < 0)
            return null;
         int nindex;
         if (index == Walls.Count - 1)
            nindex = 0;
         else
            nindex = index + 1;
         return Walls[nindex];
      }

      /// <summary>
      /// Asks for confirmation unless the close was forced by a failed engine start; answering no
      /// cancels the close.
      /// </summary>
      private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
         if ((!unceremonious_close) && (!SC.ask_yn ("Exit Garage Demo?")))
            e.Cancel = true;
      }
   }
}
