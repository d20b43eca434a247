/*
 * Thin managed wrappers over the native functions in NativeMethods. Each wrapper converts its
 * arguments, makes one native call and converts the result back. Strings are copied into
 * NativeString objects that are disposed when the call returns. Output points and views are
 * zeroed, pinned with fixed and reinterpreted as the matching sdc structs. Integer flags become
 * bool by testing for nonzero, and non-null native pointers are wrapped in handle or node classes.
 * A few helpers (xyz_clear, xyz_div, xyz_mult, xyz_sub, IS_MOUSE_KEY) run entirely in managed
 * code. The class keeps no state of its own, so any state lives on the native side.
 */
namespace SilverSharp {
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// A static class with no fields: every member is independent, and any ordering rule between
	/// calls comes from the native library, not from this class.
	/// </summary>
	public static unsafe class SC {

	public static void application_name(string name) {
		// The NativeString holds a native copy of the managed text for the length of the call
		// only. It is disposed as soon as the native function returns, so the native side must not
		// keep the pointer after that.
		using (NativeString name1 = new NativeString(name))
		NativeMethods.application_name(name1);
	}

	/// <summary>
	/// Both strings are converted and passed in declaration order. The native integer result comes
	/// back unchanged.
	/// </summary>
	public static int ask_multiple(string button_names, string message) {
		using (NativeString button_names1 = new NativeString(button_names))
		using (NativeString message1 = new NativeString(message))
		return NativeMethods.ask_multiple(button_names1, message1);
	}

	/// <summary>
	/// MarshalAs on the return value only changes how the bool is marshaled when this method is
	/// called across an interop boundary. Ordinary managed callers just get a bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool ask_yn(string message) {
		// The native function returns an int flag. Any nonzero value, not just 1, becomes true.
		using (NativeString message1 = new NativeString(message))
		return NativeMethods.ask_yn(message1) != 0;
	}

	public static int attach_box_item(string the_name) {
		using (NativeString the_name1 = new NativeString(the_name))
		return NativeMethods.attach_box_item(the_name1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool bos_on_screen(BOS_NODE bos) {
		return NativeMethods.bos_on_screen(BOS_NODE.ToPointer(bos)) != 0;
	}

	public static int box_prompt_multiple(string message, int sort_flag) {
		using (NativeString message1 = new NativeString(message))
		return NativeMethods.box_prompt_multiple(message1, sort_flag);
	}

	/// <summary>
	/// The input point is a by-value parameter, so its address points to a local copy on the stack
	/// that does not need pinning. The output point is a caller variable and has to be pinned.
	/// </summary>
	public static void c_to_w(SS_XYZ cspace_point, out SS_XYZ world_point) {
		// An out parameter must be definitely assigned before its address can be taken. Zeroing it
		// also means any coordinate the native side leaves unwritten stays 0.
		world_point = default(SS_XYZ);
		// The cast to sdc.XYZ* reinterprets the SS_XYZ memory directly. The two struct layouts
		// must therefore stay identical, or the native call will read and write the wrong fields.
		fixed (SS_XYZ* world_point1 = &world_point)
		NativeMethods.c_to_w((sdc.XYZ*)&cspace_point, (sdc.XYZ*)world_point1);
	}

	public static void clear_area(int top, int left, int bottom, int right, int color_index) {
		NativeMethods.clear_area(top, left, bottom, right, color_index);
	}

	public static void clear_away_lines() {
		NativeMethods.clear_away_lines();
	}

	public static void clear_icons() {
		NativeMethods.clear_icons();
	}

	public static void clear_status() {
		NativeMethods.clear_status();
	}

	public static void clear_window() {
		NativeMethods.clear_window();
	}

	public static void cls() {
		NativeMethods.cls();
	}

	public static int collect_generic(GenericTypes g_type, string aux_string) {
		// The enum is cast to its integer value. A value outside the declared GenericTypes members
		// still passes through unchanged.
		using (NativeString aux_string1 = new NativeString(aux_string))
		return NativeMethods.collect_generic((int)g_type, aux_string1);
	}

	public static int color_of_edge(OBJECT_NODE obj, int edge_number) {
		return NativeMethods.color_of_edge(OBJECT_NODE.ToPointer(obj), edge_number);
	}

	public static CongruentStatus congruent(string solid_path1, string solid_path2) {
		using (NativeString solid_path1_ = new NativeString(solid_path1))
		using (NativeString solid_path2_ = new NativeString(solid_path2))
		return (CongruentStatus)NativeMethods.congruent(solid_path1_, solid_path2_);
	}

	public static int count_windows() {
		return NativeMethods.count_windows();
	}

	/// <summary>
	/// The CV enum is sent as its underlying integer. cv_get below uses the same mapping, so a
	/// setting written with cv_set can be read back with the same enum member.
	/// </summary>
	public static void cv_set(CV control_variable, int setting) {
		NativeMethods.cv_set((int)control_variable, setting);
	}

	public static int cv_get(CV control_variable) {
		return NativeMethods.cv_get((int)control_variable);
	}

	public static double dcos(double v) {
		return NativeMethods.dcos(v);
	}

	public static void display_icon(string title, string name, int mask, int rows, int cols) {
		using (NativeString title1 = new NativeString(title))
		using (NativeString name1 = new NativeString(name))
		NativeMethods.display_icon(title1, name1, mask, rows, cols);
	}

	/// <summary>
	/// In the default unchecked context the uint-to-int cast keeps the bit pattern. For example,
	/// 0x80000001 arrives as the negative int -2147483647 with identical bits.
	/// </summary>
	public static void draw_line(int x1, int y1, int x2, int y2, uint color_and_mode) {
		NativeMethods.draw_line(x1, y1, x2, y2, (int)color_and_mode);
	}

	public static double dsin(double v) {
		return NativeMethods.dsin(v);
	}

	public static double dtan(double v) {
		return NativeMethods.dtan(v);
	}

	public static void delta_worldx(double delta) {
		NativeMethods.delta_worldx(delta);
	}

	public static void delta_worldy(double delta) {
		NativeMethods.delta_worldy(delta);
	}

	public static void delta_worldz(double delta) {
		NativeMethods.delta_worldz(delta);
	}

	public static void draw_polygon(ArrayXYZ point_array) {
		// An empty array skips the native call entirely, so the native function is never asked to
		// draw zero points.
		if (point_array.Length > 0)
		NativeMethods.draw_polygon(point_array.Length, point_array);
	}

	public static void draw_quad(SS_XYZ pt1, SS_XYZ pt2, SS_XYZ pt3, SS_XYZ pt4) {
		// All four points are by-value copies, so taking their addresses is allowed without fixed.
		// Each is reinterpreted as sdc.XYZ.
		NativeMethods.draw_quad((sdc.XYZ*)&pt1, (sdc.XYZ*)&pt2, (sdc.XYZ*)&pt3, (sdc.XYZ*)&pt4);
	}

	public static void draw_rgb_line(int x1, int y1, int x2, int y2, SS_RGB rgb, int width) {
		// The colour is packed by SS_RGB.ToRGB and then cast to int to match the native signature.
		NativeMethods.draw_rgb_line(x1, y1, x2, y2, (int)rgb.ToRGB(), width);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool equal_double(double dbl1, double dbl2) {
		// The comparison itself happens natively, presumably using the tolerance returned by
		// get_epsilon. The managed side only turns the flag into a bool.
		return NativeMethods.equal_double(dbl1, dbl2) != 0;
	}

	public static void error_message(string CommandString, params object[] varargs) {
		// The message is formatted with the current culture, unlike ss_command, which uses the
		// invariant culture. Literal braces in the format text must be written as {{ and }}, or
		// String.Format throws FormatException before the native call is made.
		using (NativeString CommandString1 = new NativeString(String.Format(CommandString, varargs)))
		NativeMethods.error_message(CommandString1);
	}

	public static double eval_expression(string expression) {
		using (NativeString expression1 = new NativeString(expression))
		return NativeMethods.eval_expression(expression1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool extents(string bos_path, out SS_XYZ maximum, out SS_XYZ minimum) {
		// Both outputs are zeroed first, so they are definitely assigned and read as the origin if
		// the native call fails and returns false.
		maximum = minimum = default(SS_XYZ);
		using (NativeString bos_path1 = new NativeString(bos_path))
		fixed (SS_XYZ* maximum1 = &maximum, minimum1 = &minimum)
		return NativeMethods.extents(bos_path1, (sdc.XYZ*)maximum1, (sdc.XYZ*)minimum1) != 0;
	}

	public static string format_double(double value, Notation notation, UnitsOfMeasure units) {
		// The native function writes into a 128-byte buffer and returns a char pointer. new string
		// copies that text while the using block is still open, so the managed result survives the
		// buffer being disposed. The native call takes units before notation, which is the reverse
		// of this method's parameter order.
		using (NativeString buffer = new NativeString(128u))
		return new string(NativeMethods.format_double(value, buffer, (int)units, (int)notation));
	}

	public static int fence_pgroup(string message, PrimBits p_type) {
		// The PrimBits flags are cast to int, so combined bits pass through to the native filter
		// unchanged.
		using (NativeString message1 = new NativeString(message))
		return NativeMethods.fence_pgroup(message1, (int)p_type);
	}

	public static int fence_qgroup(string message, BosBits1 e_type) {
		using (NativeString message1 = new NativeString(message))
		return NativeMethods.fence_qgroup(message1, (int)e_type);
	}

	public static void flash_bos(BOS_NODE bos, int milliseconds) {
		NativeMethods.flash_bos(BOS_NODE.ToPointer(bos), milliseconds);
	}

	public static void flash_prim(OBJECT_NODE obj, PRIM_NODE prim, int milliseconds) {
		NativeMethods.flash_prim(OBJECT_NODE.ToPointer(obj), PRIM_NODE.ToPointer(prim), milliseconds);
	}

	public static SS_RGB get_ambient_light() {
		// The packed native colour integer is unpacked into an SS_RGB.
		return new SS_RGB(NativeMethods.get_ambient_light());
	}

	public static BOS_NODE get_bos(string bos_path) {
		using (NativeString bos_path1 = new NativeString(bos_path))
		unsafe {
			// A null native pointer means no node was found for the path. The method returns null
			// rather than wrapping an empty pointer, so callers must check for null.
			sdc.sdc_BOS_NODE* rv = NativeMethods.get_bos(bos_path1);
			if (rv != null) return BOS_NODE.FromBos(rv);
			else return null;
		}
	}

	public static double get_epsilon() {
		return NativeMethods.get_epsilon();
	}

	public static int get_group_item(string group_name, int item, out string bos_path) {
		using (NativeString group_name1 = new NativeString(group_name))
		using (NativeString buffer = new NativeString(260u)) {
			// The native call fills the 260-byte buffer and returns a count or flag.
			int rv = NativeMethods.get_group_item(group_name1, item, buffer);
			// The path is read only when the native result is nonzero. Otherwise the out string is
			// null, whatever the buffer holds.
			bos_path = (rv != 0) ? buffer.ToString() : null;
			return rv;
		}
	}

	public static double get_snap_value() {
		return NativeMethods.get_snap_value();
	}

	public static int get_ss_variable_value(SSVarTypes select) {
		return NativeMethods.get_ss_variable_value((int)select);
	}

	public static void get_view(out SS_VIEW view) {
		view = default(SS_VIEW);
		// The pinned SS_VIEW is reinterpreted as sdc.SS_VIEW, so the two struct layouts must match
		// field for field.
		fixed (SS_VIEW* view1 = &view)
		NativeMethods.get_view((sdc.SS_VIEW*)view1);
	}

	public static Keys inchar() {
		// PushModal tells WPF's ComponentDispatcher that the thread is in a modal state while the
		// native call blocks waiting for a key. PopModal ends that state once the key arrives.
		System.Windows.Interop.ComponentDispatcher.PushModal();
		uint key = NativeMethods.inchar();
		System.Windows.Interop.ComponentDispatcher.PopModal();
		// The raw uint key code is cast to the Keys enum. Codes with no named member still come
		// through as their numeric value.
		return (Keys)key;
	}

	public static int interference(BOS_NODE bos1, BOS_NODE bos2) {
		return NativeMethods.interference(BOS_NODE.ToPointer(bos1), BOS_NODE.ToPointer(bos2));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool intersect(out SS_XYZ intersection, SS_XYZ line1_pt1, SS_XYZ line1_pt2, SS_XYZ line2_pt1, SS_XYZ line2_pt2) {
		intersection = default(SS_XYZ);
		// The two lines are given as four by-value points whose addresses are passed directly.
		// Only the result point is pinned. A false return leaves the result at the zero it was
		// given above.
		fixed (SS_XYZ* intersection1 = &intersection)
		return NativeMethods.intersect((sdc.XYZ*)intersection1, (sdc.XYZ*)&line1_pt1, (sdc.XYZ*)&line1_pt2, (sdc.XYZ*)&line2_pt1, (sdc.XYZ*)&line2_pt2) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool is_entity(string bos_path) {
		using (NativeString bos_path1 = new NativeString(bos_path))
		return NativeMethods.is_entity(bos_path1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool jump_menu() {
		return NativeMethods.jump_menu() != 0;
	}

	public static void message_area_configure(int lines, int color_index) {
		NativeMethods.message_area_configure(lines, color_index);
	}

	public static void message_area_write(string text, int line, int color_index) {
		using (NativeString text1 = new NativeString(text))
		NativeMethods.message_area_write(text1, line, color_index);
	}

	public static int menu(string menu_name) {
		using (NativeString menu_name1 = new NativeString(menu_name))
		return NativeMethods.menu(menu_name1);
	}

	public static int menu_persist(string menu_name) {
		using (NativeString menu_name1 = new NativeString(menu_name))
		return NativeMethods.menu_persist(menu_name1);
	}

	public static void menu_unload() {
		NativeMethods.menu_unload();
	}

	public static int menu_enable_item(int item, int enable) {
		return NativeMethods.menu_enable_item(item, enable);
	}

	public static int menu_check_item(int item, int check) {
		return NativeMethods.menu_check_item(item, check);
	}

	public static int near_primitive1(PrimBits p_type, int x, int y) {
		// The flag set is cast to int; the pixel coordinates x and y go through unchanged.
		return NativeMethods.near_primitive1((int)p_type, x, y);
	}

	public static int near_primitive2(PrimBits p_type, int x, int y) {
		return NativeMethods.near_primitive2((int)p_type, x, y);
	}

	public static int near_entity1(BosBits1 e_type, int x, int y) {
		return NativeMethods.near_entity1((int)e_type, x, y);
	}

	public static int near_entity2(BosBits1 e_type, int x, int y) {
		return NativeMethods.near_entity2((int)e_type, x, y);
	}

	public static Keys nextkey() {
		System.Windows.Interop.ComponentDispatcher.PushModal();
		uint key = NativeMethods.nextkey();
		System.Windows.Interop.ComponentDispatcher.PopModal();
		return (Keys)key;
	}

	public static SilverStatus paint_entity(string bos_path, int color_index) {
		using (NativeString bos_path1 = new NativeString(bos_path))
		return (SilverStatus)NativeMethods.paint_entity(bos_path1, color_index);
	}

	public static SilverStatus paint_entity_rgb(string bos_path, SS_RGB rgb, PaintingBits mode) {
		// ToRGB packs the colour, and the PaintingBits mode is cast to int as the third native
		// argument.
		using (NativeString bos_path1 = new NativeString(bos_path))
		return (SilverStatus)NativeMethods.paint_entity_rgb(bos_path1, rgb.ToRGB(), (int)mode);
	}

	public static SilverStatus paint_primitive(string parent_path, int prim_id, int color_index) {
		using (NativeString parent_path1 = new NativeString(parent_path))
		return (SilverStatus)NativeMethods.paint_primitive(parent_path1, prim_id, color_index);
	}

	public static SilverStatus paint_primitive_rgb(string parent_path, int prim_id, SS_RGB rgb, PaintingBits mode) {
		using (NativeString parent_path1 = new NativeString(parent_path))
		return (SilverStatus)NativeMethods.paint_primitive_rgb(parent_path1, prim_id, rgb.ToRGB(), (int)mode);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool p_to_w(out SS_XYZ world_point, int x, int y) {
		world_point = default(SS_XYZ);
		// The world point is pinned for the native write. The bool reports whether the pixel could
		// be converted.
		fixed (SS_XYZ* world_point1 = &world_point)
		return NativeMethods.p_to_w((sdc.XYZ*)world_point1, x, y) != 0;
	}

	public static int panel_icon(string title, string d_name, int rows, int cols, double how_high, double how_wide) {
		using (NativeString title1 = new NativeString(title))
		using (NativeString d_name1 = new NativeString(d_name))
		return NativeMethods.panel_icon(title1, d_name1, rows, cols, how_high, how_wide);
	}

	public static int panel_icon2(string title, string d_name, int who, int rows, int cols, double how_high, double how_wide) {
		using (NativeString title1 = new NativeString(title))
		using (NativeString d_name1 = new NativeString(d_name))
		return NativeMethods.panel_icon2(title1, d_name1, who, rows, cols, how_high, how_wide);
	}

	public static void pixel_clear(int x1, int y1, int x2, int y2, int color_index) {
		NativeMethods.pixel_clear(x1, y1, x2, y2, color_index);
	}

	public static void panel_message(string message) {
		using (NativeString message1 = new NativeString(message))
		NativeMethods.panel_message(message1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool pixel_in_primitive(PRIM_NODE prim, int x, int y) {
		// PRIM_NODE.ToPointer supplies the raw primitive pointer. The pixel test is done natively.
		return NativeMethods.pixel_in_primitive(PRIM_NODE.ToPointer(prim), x, y) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool pgroup_append(OBJECT_NODE parent, PRIM_NODE prim) {
		// The parent object and the primitive are both converted to raw pointers. Only the append
		// result comes back, as a bool.
		return NativeMethods.pgroup_append(OBJECT_NODE.ToPointer(parent), PRIM_NODE.ToPointer(prim)) != 0;
	}

	public static void pgroup_remove(OBJECT_NODE parent, PRIM_NODE prim) {
		NativeMethods.pgroup_remove(OBJECT_NODE.ToPointer(parent), PRIM_NODE.ToPointer(prim));
	}

	public static void pm_box(string prompt_text, string menu_text, ref NativeString default_selection) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		using (NativeString menu_text1 = new NativeString(menu_text))
		NativeMethods.pm_box(prompt_text1, menu_text1, default_selection);
	}

	public static void pm_box2(string prompt_text, string menu_text, [In, Out] int* zdata) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		using (NativeString menu_text1 = new NativeString(menu_text))
		NativeMethods.pm_box2(prompt_text1, menu_text1, zdata);
	}

	public static void pm_color(string prompt_text, [In, Out] uint* value) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		NativeMethods.pm_color(prompt_text1, value);
	}

	public static void pm_comment(string comment_text) {
		using (NativeString comment_text1 = new NativeString(comment_text))
		NativeMethods.pm_comment(comment_text1);
	}

	public static void pm_displacement(string prompt_text, ref NativeXYZ delta, [MarshalAs(UnmanagedType.U1)] bool use_cspace) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		NativeMethods.pm_displacement(prompt_text1, delta, use_cspace ? 1 : 0);
	}

	public static void pm_distance(string prompt_text, [Out] double* value) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		NativeMethods.pm_distance(prompt_text1, value);
	}

	public static void pm_double(string prompt_text, [In, Out] double* value, [MarshalAs(UnmanagedType.U1)] bool mandatory) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		NativeMethods.pm_double(prompt_text1, value, mandatory ? 1 : 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool pm_execute() {
		// The native execute result is turned into a bool by testing for nonzero.
		return NativeMethods.pm_execute() != 0;
	}

	public static void pm_font(string prompt_text, ref NativeString font_script) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		unsafe { NativeMethods.pm_font(prompt_text1, font_script); }
	}

	public static void pm_formatted(string prompt_text, [In, Out] double* value, [MarshalAs(UnmanagedType.U1)] bool mandatory, UnitsOfMeasure units, Notation notation) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		NativeMethods.pm_formatted(prompt_text1, value, mandatory ? 1 : 0, (int)units, (int)notation);
	}

	public static void pm_generic(string prompt_text, ref NativeString data, GenericTypes gn_type, string extra_text) {
		unsafe {
			// prompt_text1 and extra_text1 are temporaries disposed after the call. data belongs
			// to the caller and is passed on as is.
			using (NativeString prompt_text1 = new NativeString(prompt_text))
			using (NativeString extra_text1 = new NativeString(extra_text))
			NativeMethods.pm_generic(prompt_text1, data, (int)gn_type, extra_text1);
		}
	}

	public static void pm_help_line(string text) {
		using (NativeString text1 = new NativeString(text))
		NativeMethods.pm_help_line(text1);
	}

	public static void pm_help_file(string file_path) {
		using (NativeString file_path1 = new NativeString(file_path))
		NativeMethods.pm_help_file(file_path1);
	}

	public static void pm_icon(string prompt_text, ref NativeString data, string title, string d_name, int rows, int cols, double how_high, double how_wide) {
		unsafe {
			// Three temporary strings are created and disposed in reverse order after the native
			// call. The data buffer is the caller's.
			using (NativeString prompt_text1 = new NativeString(prompt_text))
			using (NativeString title1 = new NativeString(title))
			using (NativeString d_name1 = new NativeString(d_name))
			NativeMethods.pm_icon(prompt_text1, data, title1, d_name1, rows, cols, how_high, how_wide);
		}
	}

	public static void pm_icon2(string prompt_text, ref NativeString data, string title, string d_name, int who, int rows, int cols, double how_high, double how_wide) {
		unsafe {
			// Same as pm_icon, with the extra who argument passed between d_name and rows.
			using (NativeString prompt_text1 = new NativeString(prompt_text))
			using (NativeString title1 = new NativeString(title))
			using (NativeString d_name1 = new NativeString(d_name))
			NativeMethods.pm_icon2(prompt_text1, data, title1, d_name1, who, rows, cols, how_high, how_wide);
		}
	}

	public static void pm_integer(string prompt_text, [In, Out] int* value, [MarshalAs(UnmanagedType.U1)] bool mandatory) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		NativeMethods.pm_integer(prompt_text1, value, mandatory ? 1 : 0);
	}

	public static void pm_line_width(string prompt_text, [In, Out] int* value) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		NativeMethods.pm_line_width(prompt_text1, value);
	}

	public static void pm_menu(string prompt_text, string choices, [In, Out] int* current) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		using (NativeString choices1 = new NativeString(choices))
		NativeMethods.pm_menu(prompt_text1, choices1, current);
	}

	public static void pm_rgb(string prompt_text, ref NativeString data) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		unsafe { NativeMethods.pm_rgb(prompt_text1, data); }
	}

	public static void pm_tab_begin(string tab_name) {
		using (NativeString tab_name1 = new NativeString(tab_name))
		NativeMethods.pm_tab_begin(tab_name1);
	}

	public static void pm_tab_initialize(string dialog_title) {
		using (NativeString dialog_title1 = new NativeString(dialog_title))
		NativeMethods.pm_tab_initialize(dialog_title1);
	}

	public static void pm_text(string prompt_text, ref NativeString text_buffer, [MarshalAs(UnmanagedType.U1)] bool mandatory, int length) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		unsafe { NativeMethods.pm_text(prompt_text1, text_buffer, mandatory ? 1 : 0, length); }
	}

	public static void pm_xyz(string prompt_text, ref NativeXYZ pt) {
		using (NativeString prompt_text1 = new NativeString(prompt_text))
		NativeMethods.pm_xyz(prompt_text1, pt);
	}

	public static void pointer_char_locate(int line, int pos) {
		NativeMethods.pointer_char_locate(line, pos);
	}

	public static void pointer_locate(int x, int y) {
		NativeMethods.pointer_locate(x, y);
	}

	public static void pointer_mode(int new_mode) {
		NativeMethods.pointer_mode(new_mode);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool prim_facets_build_cache(OBJECT_NODE obj, uint options) {
		// The native int flag for the object's cache build becomes a bool.
		return NativeMethods.prim_facets_build_cache(OBJECT_NODE.ToPointer(obj), options) != 0;
	}

	public static void prim_facets_free_cache() {
		NativeMethods.prim_facets_free_cache();
	}

	public static SS_FACET_HANDLE prim_facets_collect(OBJECT_NODE obj, PRIM_NODE prim) {
		unsafe {
			// The native facet pointer is wrapped only when it is non-null. A null pointer becomes
			// a null handle.
			void* rv = NativeMethods.prim_facets_collect(OBJECT_NODE.ToPointer(obj), PRIM_NODE.ToPointer(prim));
			if (rv != null) return new SS_FACET_HANDLE(rv);
			else return null;
		}
	}

	public static void prim_facets_release(ref SS_FACET_HANDLE fh) {
		// Releasing disposes the handle, then clears the caller's variable through ref, so calling
		// release a second time finds null and does nothing.
		if (fh != null) fh.Dispose();
		fh = null;
	}

	public static uint prim_facets_count(SS_FACET_HANDLE fh) {
		unsafe {
			// When ToPointer yields null the method returns 0 without calling native code, so a
			// null handle counts as zero facets.
			void* fh_ = SS_FACET_HANDLE.ToPointer(fh);
			if (fh_ != null) return NativeMethods.prim_facets_count(fh_);
			else return 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool prim_triangles_build_cache(OBJECT_NODE obj, uint options) {
		return NativeMethods.prim_triangles_build_cache(OBJECT_NODE.ToPointer(obj), options) != 0;
	}

	public static void prim_triangles_free_cache() {
		NativeMethods.prim_triangles_free_cache();
	}

	public static SS_TRIANGLE_HANDLE prim_triangles_collect(OBJECT_NODE obj, PRIM_NODE prim) {
		unsafe {
			// The native call takes a third argument, passed here as the constant 0u. Otherwise
			// this mirrors prim_facets_collect, including the null check.
			void* rv = NativeMethods.prim_triangles_collect(OBJECT_NODE.ToPointer(obj), PRIM_NODE.ToPointer(prim), 0u);
			if (rv != null) return new SS_TRIANGLE_HANDLE(rv);
			else return null;
		}
	}

	public static void prim_triangles_release(ref SS_TRIANGLE_HANDLE th) {
		// Same release pattern as prim_facets_release: dispose, then null the caller's reference.
		if (th != null) th.Dispose();
		th = null;
	}

	public static uint prim_triangles_count(SS_TRIANGLE_HANDLE th) {
		unsafe {
			void* th_ = SS_TRIANGLE_HANDLE.ToPointer(th);
			// A null handle pointer returns a count of 0 without a native call.
			if (th_ != null) return NativeMethods.prim_triangles_count(th_);
			else return 0;
		}
	}

	public static SilverStatus primitive_plane(string primitive_path, uint id, ref SS_COEF plane) {
		using (NativeString primitive_path1 = new NativeString(primitive_path))
		unsafe { return (SilverStatus)NativeMethods.primitive_plane(primitive_path1, (int)id, plane); }
	}

	public static SilverStatus primitive_plane2(PRIM_NODE prim, SS_COEF plane) {
		// Takes the primitive node directly instead of a path string and id.
		unsafe { return (SilverStatus)NativeMethods.primitive_plane2(PRIM_NODE.ToPointer(prim), plane); }
	}

	public static int print_text_file(string filename) {
		using (NativeString filename1 = new NativeString(filename))
		return NativeMethods.print_text_file(filename1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool print_load_settings(string filepath) {
		using (NativeString filepath1 = new NativeString(filepath))
		return NativeMethods.print_load_settings(filepath1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool print_save_settings(string filepath) {
		using (NativeString filepath1 = new NativeString(filepath))
		return NativeMethods.print_save_settings(filepath1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool printer_get_name(out string name) {
		// The first call passes a null buffer and size 0 to learn the required length. A result of
		// 0 or less means no name is available.
		int len = NativeMethods.printer_get_name_s(null, 0);
		if (len > 0) {
			// The buffer is sized from the first call. For example, a returned length of 12
			// allocates a capacity of 12, which is then passed back as the size limit.
			using (NativeString buff = new NativeString((uint)len)) {
				unsafe {
					// The second call fills the buffer. The name is taken from the buffer's char
					// pointer only if this call also returns a positive value.
					if (NativeMethods.printer_get_name_s(buff, (int)buff.Capacity) > 0) {
						sbyte* rv = buff;
						name = (rv == null) ? null : new string(rv);
						return true;
					}
				}
			}
		}
		// Reached whenever either call fails. The out name is null and the method returns false.
		name = null;
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool printer_set_name(string newname) {
		using (NativeString newname1 = new NativeString(newname))
		return NativeMethods.printer_set_name(newname1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool prompt_pgroup(string message, PrimBits p_type) {
		using (NativeString message1 = new NativeString(message))
		return NativeMethods.prompt_pgroup(message1, (int)p_type) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool prompt_point(string message) {
		using (NativeString message1 = new NativeString(message))
		return NativeMethods.prompt_point(message1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool prompt_qgroup(string message, BosBits1 e_type) {
		using (NativeString message1 = new NativeString(message))
		return NativeMethods.prompt_qgroup(message1, (int)e_type) != 0;
	}

	public static void quick_menu() {
		NativeMethods.quick_menu();
	}

	public static void qmessage(string message, int fg_index, int bg_index) {
		using (NativeString message1 = new NativeString(message))
		NativeMethods.qmessage(message1, fg_index, bg_index);
	}

	public static void record_visibility(string bos_path) {
		using (NativeString bos_path1 = new NativeString(bos_path))
		NativeMethods.record_visibility(bos_path1);
	}

	public static void refresh_lines() {
		NativeMethods.refresh_lines();
	}

	public static void relative_entry([MarshalAs(UnmanagedType.U1)] bool enable) {
		NativeMethods.relative_entry(enable ? 1 : 0);
	}

	public static void reset_visibility(string path) {
		using (NativeString path1 = new NativeString(path))
		NativeMethods.reset_visibility(path1);
	}

	public static void resize_window(int left, int top, int right, int bottom, [MarshalAs(UnmanagedType.U1)] bool character_coordinates) {
		NativeMethods.resize_window(left, top, right, bottom, character_coordinates ? 1 : 0);
	}

	public static void resize_screen(int left, int right, int top, int bottom, [MarshalAs(UnmanagedType.U1)] bool maintain_view) {
		NativeMethods.resize_screen(left, right, top, bottom, maintain_view ? 1 : 0);
	}

	public static void screen_discard() {
		NativeMethods.screen_discard();
	}

	public static SS_SCREEN_HANDLE screen_pop() {
		unsafe {
			void* rv = NativeMethods.screen_pop();
			// A null native pointer becomes a null handle, so callers must check the result before
			// passing it to screen_push.
			if (rv != null) return new SS_SCREEN_HANDLE(rv);
			else return null;
		}
	}

	public static void screen_push(SS_SCREEN_HANDLE screen) {
		// The handle is turned back into the raw pointer the native call expects.
		unsafe { NativeMethods.screen_push(SS_SCREEN_HANDLE.ToPointer(screen)); }
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool screen_restore() {
		return NativeMethods.screen_restore() != 0;
	}

	public static void screen_save(int top, int left, int bottom, int right) {
		NativeMethods.screen_save(top, left, bottom, right);
	}

	public static SS_IMAGE_HANDLE ss_image_capture(int left, int right, int top, int bottom) {
		unsafe {
			// The arguments are in left, right, top, bottom order, which differs from
			// screen_save's top, left, bottom, right.
			void* rv = NativeMethods.ss_image_capture(left, right, top, bottom);
			if (rv != null) return new SS_IMAGE_HANDLE(rv);
			else return null;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool ss_image_display(SS_IMAGE_HANDLE scr) {
		// A null image handle returns false without any native call.
		if (scr != null)
		unsafe { return NativeMethods.ss_image_display(SS_IMAGE_HANDLE.ToPointer(scr)) != 0;	}
		return false;
	}

	public static void ss_image_destroy(SS_IMAGE_HANDLE scr) {
		// Disposes the handle, but unlike the prim_*_release methods the caller's variable is not
		// cleared, because it is not passed by ref.
		if (scr != null) scr.Dispose();
	}

	public static int ss_command(string CommandString, params object[] varargs) {
		// Formatting uses the invariant culture, so numbers always use a period as the decimal
		// separator. For example, ss_command("x {0}", 1.5) sends "x 1.5" even under a culture that
		// writes 1,5. Literal braces must be doubled.
		using (NativeString CommandString1 = new NativeString(String.Format(System.Globalization.CultureInfo.InvariantCulture, CommandString, varargs)))
		return NativeMethods.ss_command(CommandString1);
	}

	public static void status_off() {
		NativeMethods.status_off();
	}

	public static void status_on() {
		NativeMethods.status_on();
	}

	public static void sys_screen(out string screen_name) {
		using (NativeString buffer = new NativeString(260u)) {
			// The native call fills a 260-byte buffer. The out string is always set from the
			// buffer, with no success check.
			NativeMethods.sys_screen(buffer);
			screen_name = buffer.ToString();
		}
	}

	public static int sys_window() {
		return NativeMethods.sys_window();
	}

	public static int system1(string command) {
		using (NativeString command1 = new NativeString(command))
		return NativeMethods.system1(command1);
	}

	public static int system2(string command) {
		using (NativeString command1 = new NativeString(command))
		return NativeMethods.system2(command1);
	}

	public static int system3(string command) {
		using (NativeString command1 = new NativeString(command))
		return NativeMethods.system3(command1);
	}

	public static void text_mode_begin() {
		NativeMethods.text_mode_begin();
	}

	public static void text_mode_end() {
		NativeMethods.text_mode_end();
	}

	public static void text_mode_locate(int line, int col) {
		NativeMethods.text_mode_locate(line, col);
	}

	public static void text_mode_cursor(int mode) {
		NativeMethods.text_mode_cursor(mode);
	}

	public static int text_window_open(string name, int lpix, int tpix, int wchar, int hchar, [MarshalAs(UnmanagedType.U1)] bool resize) {
		using (NativeString name1 = new NativeString(name))
		return NativeMethods.text_window_open(name1, lpix, tpix, wchar, hchar, resize ? 1 : 0);
	}

	public static void text_window_close() {
		NativeMethods.text_window_close();
	}

	public static void tfile_close() {
		NativeMethods.tfile_close();
	}

	public static int tfile_make(string input_file, string output_file) {
		using (NativeString input_file1 = new NativeString(input_file))
		using (NativeString output_file1 = new NativeString(output_file))
		return NativeMethods.tfile_make(input_file1, output_file1);
	}

	public static int tfile_open(string file_name) {
		using (NativeString file_name1 = new NativeString(file_name))
		return NativeMethods.tfile_open(file_name1);
	}

	public static void tm_clear(ref MATRIX tm) {
		// tm is passed through to the native call, which clears it in place.
		unsafe { NativeMethods.tm_clear(tm); }
	}

	public static void tm_copy(MATRIX tm_from, ref MATRIX tm_to) {
		// When ReferenceEquals reports the source and destination as the same instance, no native
		// call is made.
		if (!Object.ReferenceEquals(tm_from, tm_to))
		unsafe { NativeMethods.tm_copy(MATRIX.ToMATRIX(tm_from), tm_to); }
	}

	public static void tm_cspace(ref MATRIX tm) {
		unsafe { NativeMethods.tm_cspace(tm); }
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool tm_espace(string path, ref MATRIX tm) {
		// The path is copied to native memory. tm receives the matrix, and the int result becomes
		// a bool.
		using (NativeString path1 = new NativeString(path))
		unsafe { return NativeMethods.tm_espace(path1, tm) != 0; }
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool tm_extents(string bos_path, out SS_XYZ maximum, out SS_XYZ minimum, MATRIX tm) {
		// Both outputs are zeroed before pinning, as in extents. The extra matrix is converted
		// with MATRIX.ToMATRIX before it is passed.
		maximum = minimum = default(SS_XYZ);
		using (NativeString bos_path1 = new NativeString(bos_path))
		fixed (SS_XYZ* maximum1 = &maximum, minimum1 = &minimum)
		return NativeMethods.tm_extents(bos_path1, (sdc.XYZ*)maximum1, (sdc.XYZ*)minimum1, MATRIX.ToMATRIX(tm)) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool tm_inverse(MATRIX tm, ref MATRIX inverted_tm) {
		// Returns false when the native inversion reports failure. inverted_tm is passed by
		// reference to receive the result.
		unsafe { return NativeMethods.tm_inverse(MATRIX.ToMATRIX(tm), inverted_tm) != 0; }
	}

	public static void tm_multiply(MATRIX lhs, MATRIX rhs, ref MATRIX product) {
		// Both operands are converted with ToMATRIX. product is the by-reference destination.
		unsafe { NativeMethods.tm_multiply(MATRIX.ToMATRIX(lhs), MATRIX.ToMATRIX(rhs), product); }
	}

	public static void tm_rotate_x(double degrees, ref MATRIX tm) {
		// The angle is given in degrees and sent unchanged to the native call, which updates tm.
		unsafe { NativeMethods.tm_rotate_x(degrees, tm); }
	}

	public static void tm_rotate_y(double degrees, ref MATRIX tm) {
		unsafe { NativeMethods.tm_rotate_y(degrees, tm); }
	}

	public static void tm_rotate_z(double degrees, ref MATRIX tm) {
		unsafe { NativeMethods.tm_rotate_z(degrees, tm); }
	}

	public static void tm_scale_x(double factor, ref MATRIX tm) {
		// The scale factor is passed unchanged to the native call, which updates tm.
		unsafe { NativeMethods.tm_scale_x(factor, tm); }
	}

	public static void tm_scale_y(double factor, ref MATRIX tm) {
		unsafe { NativeMethods.tm_scale_y(factor, tm); }
	}

	public static void tm_scale_z(double factor, ref MATRIX tm) {
		unsafe { NativeMethods.tm_scale_z(factor, tm); }
	}

	public static void tm_transform_bos(BOS_NODE bos, MATRIX tm) {
		unsafe { NativeMethods.tm_transform_bos(bos, MATRIX.ToMATRIX(tm)); }
	}

	public static void tm_transform(SS_XYZ point, out SS_XYZ transformed_point, MATRIX tm) {
		transformed_point = default(SS_XYZ);
		fixed (SS_XYZ* transformed_point1 = &transformed_point)
		NativeMethods.tm_transform((sdc.XYZ*)&point, (sdc.XYZ*)transformed_point1, MATRIX.ToMATRIX(tm));
	}

	public static void tm_translate(SS_XYZ delta, ref MATRIX tm) {
		// delta is a local copy, so its address can be taken without fixed.
		NativeMethods.tm_translate((sdc.XYZ*)&delta, tm);
	}

	public static int vertex1_of_edge(OBJECT_NODE obj, uint edge_number) {
		// The edge number is 1-based. Valid values run from 1 to n_edges inclusive, and because
		// the type is uint, negative values cannot occur.
		unsafe { sdc.sdc_OBJECT_NODE* obj_ = OBJECT_NODE.PointerOrBust(obj);
			// With n_edges = 12, the values 0 and 13 throw and 12 passes. The check runs before
			// the native call, so out-of-range numbers never reach native code.
			if (!((edge_number > 0u) && (edge_number <= obj_->n_edges))) {
				string funcname = "SilverSharp::SC::vertex1_of_edge";
				// The message gives the value, the valid range and this method's qualified name,
				// for example "The value 13 is outside the range [1-12] in function ...".
				throw new System.ArgumentOutOfRangeException(String.Format("The value {0} is outside the range [{1}-{2}] in function {3}", edge_number, 1, obj_->n_edges, funcname));
			}
			// Once the range check passes, the uint fits in an int and is cast for the native
			// call.
			return NativeMethods.vertex1_of_edge(obj_, (int)edge_number);
		}
	}

	public static int vertex2_of_edge(OBJECT_NODE obj, uint edge_number) {
		unsafe { sdc.sdc_OBJECT_NODE* obj_ = OBJECT_NODE.PointerOrBust(obj);
			// Same 1-to-n_edges range check as vertex1_of_edge, done before the native call.
			if (!((edge_number > 0u) && (edge_number <= obj_->n_edges))) {
				string funcname = "SilverSharp::SC::vertex2_of_edge";
				throw new System.ArgumentOutOfRangeException(String.Format("The value {0} is outside the range [{1}-{2}] in function {3}", edge_number, 1, obj_->n_edges, funcname));
			}
			return NativeMethods.vertex2_of_edge(obj_, (int)edge_number);
		}
	}

	public static void view_file(string file_name, string title) {
		using (NativeString file_name1 = new NativeString(file_name))
		using (NativeString title1 = new NativeString(title))
		NativeMethods.view_file(file_name1, title1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool w_to_p(SS_XYZ world_point, out int x, out int y) {
		x = y = 0;
		// x and y are zeroed so they are definitely assigned, then pinned. The world point is a
		// by-value copy.
		fixed (int* x1 = &x, y1 = &y)
		return NativeMethods.w_to_p((sdc.XYZ*)&world_point, x1, y1) != 0;
	}

	public static void wchar(byte ch, int line, int pos, int fg_color_index, int bg_color_index) {
		// The byte is reinterpreted as sbyte, so values above 127 become negative with the same
		// bits. For example, 233 becomes -23.
		NativeMethods.wchar((sbyte)ch, line, pos, fg_color_index, bg_color_index);
	}

	public static int wcolor(string txt, int line, int pos, int fg_color_index, int bg_color_index) {
		using (NativeString txt1 = new NativeString(txt))
		return NativeMethods.wcolor(txt1, line, pos, fg_color_index, bg_color_index);
	}

	public static int wcolorc(string txt, int line, int pos, int fg_color_index, int bg_color_index) {
		using (NativeString txt1 = new NativeString(txt))
		return NativeMethods.wcolorc(txt1, line, pos, fg_color_index, bg_color_index);
	}

	public static int window() {
		return NativeMethods.window();
	}

	public static int wstring(string txt, int line, int pos) {
		using (NativeString txt1 = new NativeString(txt))
		return NativeMethods.wstring(txt1, line, pos);
	}

	public static int wstringc(string txt, int line, int pos) {
		using (NativeString txt1 = new NativeString(txt))
		return NativeMethods.wstringc(txt1, line, pos);
	}

	public static void xyz_clear(out SS_XYZ pt) {
		// An out struct can be assigned field by field. All three fields must be set before
		// return, and the order of the assignments does not matter.
		pt.z = 0d;
		pt.y = 0d;
		pt.x = 0d;
	}

	public static void xyz_div([In, Out] ref SS_XYZ pt, double val) {
		// Uses SS_XYZ's division operator and writes the result back into the caller's point.
		pt = (pt / val);
	}

	public static void xyz_mult([In, Out] ref SS_XYZ xyz, double factor) {
		// Uses SS_XYZ's multiplication operator in place on the caller's point.
		xyz = (xyz * factor);
	}

	public static SS_XYZ xyz_of_vertex(OBJECT_NODE obj, uint vertex_number) {
		unsafe { sdc.sdc_OBJECT_NODE* obj_ = OBJECT_NODE.PointerOrBust(obj);
			// Vertex numbers are 1-based, from 1 to n_vertices inclusive. For example, with
			// n_vertices = 8, the values 0 and 9 throw.
			if (!((vertex_number > 0u) && (vertex_number <= obj_->n_vertices))) {
				string funcname = "SilverSharp::SC::xyz_of_vertex";
				throw new System.ArgumentOutOfRangeException(String.Format("The value {0} is outside the range [{1}-{2}] in function {3}", vertex_number, 1, obj_->n_vertices, funcname));
			}
			// The native vertex coordinate struct is wrapped in a new SS_XYZ.
			return new SS_XYZ(NativeMethods.xyz_of_vertex(obj_, (int)vertex_number));
		}
	}

	public static SS_XYZ xyz1_of_edge(OBJECT_NODE obj, uint edge_number) {
		unsafe { sdc.sdc_OBJECT_NODE* obj_ = OBJECT_NODE.PointerOrBust(obj);
			// Same 1-to-n_edges range check as the other edge accessors.
			if (!((edge_number > 0u) && (edge_number <= obj_->n_edges))) {
				string funcname = "SilverSharp::SC::xyz1_of_edge";
				throw new System.ArgumentOutOfRangeException(String.Format("The value {0} is outside the range [{1}-{2}] in function {3}", edge_number, 1, obj_->n_edges, funcname));
			}
			return new SS_XYZ(NativeMethods.xyz1_of_edge(obj_, (int)edge_number));
		}
	}

	public static SS_XYZ xyz2_of_edge(OBJECT_NODE obj, uint edge_number) {
		unsafe { sdc.sdc_OBJECT_NODE* obj_ = OBJECT_NODE.PointerOrBust(obj);
			// Same 1-to-n_edges range check, after which the edge's second point is fetched.
			if (!((edge_number > 0u) && (edge_number <= obj_->n_edges))) {
				string funcname = "SilverSharp::SC::xyz2_of_edge";
				throw new System.ArgumentOutOfRangeException(String.Format("The value {0} is outside the range [{1}-{2}] in function {3}", edge_number, 1, obj_->n_edges, funcname));
			}
			return new SS_XYZ(NativeMethods.xyz2_of_edge(obj_, (int)edge_number));
		}
	}

	public static void xyz_sub(SS_XYZ lhs, SS_XYZ rhs, out SS_XYZ difference) {
		// Computed with SS_XYZ's subtraction operator, with no native call.
		difference = (lhs - rhs);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool zero_double(double is_zero) {
		// The zero test with its tolerance is done natively. The managed side converts the int
		// flag to bool.
		return NativeMethods.zero_double(is_zero) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool IS_MOUSE_KEY(Keys keycode) {
		// Returns true only when every bit of M_DELTA is set in the key code. A code with just
		// some of those bits set returns false.
		return (((keycode) & (Keys.M_DELTA)) == Keys.M_DELTA);
	}
	}
}
