using UnityEngine;
using System;
using System.Collections.Generic;

// The game's 2D drawing and touch library. Animation tables (Ui_Data) give, for each animation and
// frame, the image (group, index) and its rect as an offset from the anchor passed to draw*, in the
// design space set by initGraphics. Buttons are immediate-mode: resetButton starts a frame's list and
// each drawButton takes the next index in draw order.
public class LibGraphics {
	public class FRAME {
		public int nGroup;
		public int nImage;
		public Rect rect;
	}
	
	public class ANIMATIONINFO {
		public Dictionary<int, List<FRAME>> aniFrames = new Dictionary<int, List<FRAME>>();
		public Dictionary<int, string> groupPath = new Dictionary<int, string>();
	}
	
	public class ANITICKER {
		public int nTic;
	}
	
	public float width;
	public float height;
	public float wRatio;
	public float hRatio;
	
	public int nTouchMenuIdx = -1;						// the button under a held finger
	public List<Rect> buttonRects = new List<Rect>();	// this frame's buttons, in design space
	
	private Dictionary<string, Texture[]> gidTextures = new Dictionary<string, Texture[]>();
	private int nAniDelay;
	private int nPressedIdx = -1;
	private int nExcuteIdx = -1;
	
	private int nScrollCount;
	private int nScrollStartX;
	private int nScrollBandY;
	private int nScrollBandUp;
	private int nScrollBandDown;
	private int nScrollAreaW;
	private int nScrollGap;
	private bool bScrollSnap;
	private float fScrollOffset;
	private float fDragStartOffset;
	private bool bScrollDrag;
	
	public void initGraphics(int w, int h){
		width = w;
		height = h;
		wRatio = Screen.width / width;
		hRatio = Screen.height / height;
	}
	
	// Rows: label, animation, frame, image group, image index, x, y, w, h.
	public ANIMATIONINFO loadAniData(string path){
		ANIMATIONINFO ani = new ANIMATIONINFO();
		LibFile file = new LibFile();
		file.loadFile(path);
		
		for(int row = 0; row < StdScLib.Get_Data_nRow(file); row++){
			int aniIdx = StdScLib.Get_FilePosData(row, 0, file);
			List<FRAME> frames;
			if(!ani.aniFrames.TryGetValue(aniIdx, out frames))	ani.aniFrames[aniIdx] = frames = new List<FRAME>();
			
			FRAME frame = new FRAME();
			frame.nGroup = StdScLib.Get_FilePosData(row, 2, file);
			frame.nImage = StdScLib.Get_FilePosData(row, 3, file);
			frame.rect = new Rect(StdScLib.Get_FilePosData(row, 4, file), StdScLib.Get_FilePosData(row, 5, file),
			                      StdScLib.Get_FilePosData(row, 6, file), StdScLib.Get_FilePosData(row, 7, file));
			frames.Add(frame);
		}
		return ani;
	}
	
	// Loads the images path+"0" … path+(count-1).
	public void loadGID(string path, int count){
		Texture[] textures = new Texture[count];
		for(int i = 0; i < count; i++)	textures[i] = (Texture)Resources.Load(path + i);
		gidTextures[path] = textures;
	}
	
	public void setAniGIDGroupID(ANIMATIONINFO ani, int group, string path){
		ani.groupPath[group] = path;
	}
	
	public void freeAniData(ANIMATIONINFO ani){
		if(ani == null)	return;
		ani.aniFrames.Clear();
		ani.groupPath.Clear();
	}
	
	public void freeGIDStrResID(string path){
		gidTextures.Remove(path);
	}
	
	// Frames of drawAni advance every (delay + 1) calls.
	public void setAniDelay(int delay){
		nAniDelay = delay;
	}
	
	public void drawAni(ANIMATIONINFO ani, int x, int y, int aniIdx, ANITICKER ticker){
		int count = Get_FrameCount(ani, aniIdx);
		if(count == 0)	return;
		drawAniOneFrame(ani, x, y, aniIdx, (ticker.nTic / (nAniDelay + 1)) % count);
		ticker.nTic++;
	}
	
	public void drawAniOneFrame(ANIMATIONINFO ani, int x, int y, int aniIdx, int frameIdx){
		FRAME frame = Get_Frame(ani, aniIdx, frameIdx);
		if(frame != null)	Draw(ani, frame, new Rect(x + frame.rect.x, y + frame.rect.y, frame.rect.width, frame.rect.height));
	}
	
	// Right-aligned at x: each digit is frame 0–9 of aniIdx, drawn nWidth × nHeight, nGap apart.
	public void drawNumber(int x, int y, int number, int nGap, ANIMATIONINFO ani, int aniIdx, int nWidth, int nHeight){
		string digits = Math.Abs(number).ToString();
		for(int k = 0; k < digits.Length; k++){
			FRAME frame = Get_Frame(ani, aniIdx, digits[digits.Length - 1 - k] - '0');
			if(frame != null)	Draw(ani, frame, new Rect(x - k * nGap - nWidth, y, nWidth, nHeight));
		}
	}
	
	public void resetButton(){
		buttonRects.Clear();
	}
	
	// Takes the next button index; its touch area is frameUp's rect grown by nTouchMargin on each
	// side. It shows frameDown while held, unless bNoPressImage.
	public void drawButton(ANIMATIONINFO ani, int aniIdx, int frameUp, int frameDown, int x, int y, int nTouchMargin, bool bNoPressImage){
		int idx = buttonRects.Count;
		FRAME frame = Get_Frame(ani, aniIdx, frameUp);
		Rect r = frame == null ? new Rect(x, y, 0, 0) : frame.rect;
		buttonRects.Add(new Rect(x + r.x - nTouchMargin, y + r.y - nTouchMargin, r.width + 2 * nTouchMargin, r.height + 2 * nTouchMargin));
		drawAniOneFrame(ani, x, y, aniIdx, (idx == nTouchMenuIdx && !bNoPressImage) ? frameDown : frameUp);
	}
	
	// Called at the end of each OnGUI: reads the touch into Common and hit-tests this frame's buttons.
	// A tap released on the button it pressed is returned by getTouchExcuteIdx during the next frame.
	public int getTouchButtonIdx(){
		Read_Touch();
		nExcuteIdx = -1;
		
		switch(Common.nTouchState[0]){
			case 1:
				nPressedIdx = Get_HitButton(Common.firstTouch[0]);
				nTouchMenuIdx = Get_HitButton(Common.moveTouch[0]);
				break;
			case 2:
				nTouchMenuIdx = Get_HitButton(Common.moveTouch[0]);
				break;
			case 3:
				int hit = Get_HitButton(Common.moveTouch[0]);
				if(hit >= 0 && hit == nPressedIdx)	nExcuteIdx = hit;
				nPressedIdx = -1;
				nTouchMenuIdx = -1;
				break;
			default:
				nPressedIdx = -1;
				nTouchMenuIdx = -1;
				break;
		}
		return nTouchMenuIdx;
	}
	
	public int getTouchExcuteIdx(){
		return nExcuteIdx;
	}
	
	// A horizontal strip of nCount stops, item i at nStartX + i × nGap less the scroll. A drag that
	// starts within the band (nBandY - nBandUp … nBandY + nBandDown, x below nAreaW) moves it.
	public void setScroll(int nCount, int nStartX, int nBandY, int nBandUp, int nBandDown, int nAreaW, int nStartIdx, int nGap, bool bSnap){
		nScrollCount = nCount;
		nScrollStartX = nStartX;
		nScrollBandY = nBandY;
		nScrollBandUp = nBandUp;
		nScrollBandDown = nBandDown;
		nScrollAreaW = nAreaW;
		nScrollGap = nGap;
		bScrollSnap = bSnap;
		fScrollOffset = nStartIdx * nGap;
		bScrollDrag = false;
	}
	
	// Follows the drag; when the finger lifts it settles on the nearest stop.
	public int getScrollPos(){
		int state = Common.nTouchState[0];
		Vector2 first = To_Design(Common.firstTouch[0]);
		Vector2 now = To_Design(Common.moveTouch[0]);
		
		if((state == 1 || state == 2) && !bScrollDrag && first.x >= 0 && first.x < nScrollAreaW
		   && first.y >= nScrollBandY - nScrollBandUp && first.y <= nScrollBandY + nScrollBandDown){
			bScrollDrag = true;
			fDragStartOffset = fScrollOffset;
		}
		
		if(bScrollDrag && (state == 1 || state == 2))	fScrollOffset = fDragStartOffset - (now.x - first.x);
		else if(bScrollDrag){
			bScrollDrag = false;
			if(bScrollSnap)	fScrollOffset = getScrollMenuIdx() * nScrollGap;
		}
		return (int)fScrollOffset;
	}
	
	public int getScrollMenuIdx(){
		if(nScrollCount <= 0 || nScrollGap == 0)	return 0;
		int idx = (int)Math.Round(fScrollOffset / nScrollGap);
		return Math.Max(0, Math.Min(nScrollCount - 1, idx));
	}
	
	public int getScrollMenuPos(int idx){
		return (int)(nScrollStartX + idx * nScrollGap - fScrollOffset);
	}
	
	private FRAME Get_Frame(ANIMATIONINFO ani, int aniIdx, int frameIdx){
		List<FRAME> frames;
		if(ani == null || !ani.aniFrames.TryGetValue(aniIdx, out frames) || frameIdx < 0 || frameIdx >= frames.Count)	return null;
		return frames[frameIdx];
	}
	
	private int Get_FrameCount(ANIMATIONINFO ani, int aniIdx){
		List<FRAME> frames;
		return ani != null && ani.aniFrames.TryGetValue(aniIdx, out frames) ? frames.Count : 0;
	}
	
	private void Draw(ANIMATIONINFO ani, FRAME frame, Rect r){
		string path;
		Texture[] textures;
		if(!ani.groupPath.TryGetValue(frame.nGroup, out path) || !gidTextures.TryGetValue(path, out textures))	return;
		if(frame.nImage < 0 || frame.nImage >= textures.Length)	return;
		GUI.DrawTexture(new Rect(r.x * wRatio, r.y * hRatio, r.width * wRatio, r.height * hRatio), textures[frame.nImage]);
	}
	
	private int Get_HitButton(Vector2 screenPos){
		Vector2 p = To_Design(screenPos);
		for(int i = buttonRects.Count - 1; i >= 0; i--)
			if(buttonRects[i].Contains(p))	return i;
		return -1;
	}
	
	// Screen pixels (from the bottom-left) to the design space (from the top-left).
	private Vector2 To_Design(Vector2 screenPos){
		return new Vector2(screenPos.x / wRatio, (Screen.height - screenPos.y) / hRatio);
	}
	
	// Fills Common for two fingers from Input; the mouse is finger 0 where there are no touches.
	private void Read_Touch(){
		Touch[] touches = Input.touches;
		for(int i = 0; i < 2; i++){
			Vector2 pos;
			bool released;
			if(i < touches.Length){
				pos = touches[i].position;
				released = touches[i].phase == TouchPhase.Ended || touches[i].phase == TouchPhase.Canceled;
			}
			else if(i == 0 && touches.Length == 0 && (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))){
				pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				released = !Input.GetMouseButton(0);
			}
			else {
				Common.nTouchState[i] = 0;
				continue;
			}
			
			if(Common.nTouchState[i] == 0 || Common.nTouchState[i] == 3)	Common.firstTouch[i] = pos;
			Common.moveTouch[i] = pos;
			if(released)	Common.nTouchState[i] = 3;
			else			Common.nTouchState[i] = Common.moveTouch[i] == Common.firstTouch[i] ? 1 : 2;
		}
	}
}
