/*
 * Animates a water-ripple effect over an image. The image is loaded into a WriteableBitmap, an
 * unchanged copy of its pixels is kept, and a half-resolution height field is kept in two buffers.
 * PutDrop stamps a bump into the active buffer and starts a 50 ms DispatcherTimer. Each tick runs
 * ProcessWaves, which computes the next wave step into the other buffer and swaps, then
 * RenderNextFrame, which restores the original pixels and shifts each pixel by the local height
 * slope. The timer stops itself once a step leaves every interior cell at zero, and the next drop
 * starts a new one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using MCore.GuiElements.Util;

namespace MyParts.Pages
{
	internal class AboutImageRenderer
	{
		/// <summary>
		/// Null whenever no animation is running; StartRenderTimer and StopRenderTimer use null as
		/// the "stopped" state.
		/// </summary>
		private DispatcherTimer _renderTimer;
		private readonly WriteableBitmap _writeableBitmap;

		private readonly int _bitmapHeight;
		private readonly int _bitmapWidth;
		/// <summary>
		/// Original pixels at 4 bytes per pixel, filled once in the constructor and only read
		/// afterwards, so each frame is rebuilt from an undistorted source.
		/// </summary>
		private readonly byte[] _bitmapBytes;

		/// <summary>
		/// Indexed [x, y, buffer]: buffer is 0 or 1, and _activeBuffer selects the current heights
		/// while the other slot holds the previous step.
		/// </summary>
		private readonly short[,,] _waves;
		private readonly int _waveWidth;
		private readonly int _waveHeight;


		private int _activeBuffer;

		/// <summary>
		/// A shift count, not a factor: the wave grid is the bitmap size shifted right by 1, so a
		/// 200x100 bitmap gives a 100x50 grid.
		/// </summary>
		private readonly int _scale = 1;


		/// <summary>
		/// new Uri(string) needs an absolute URI here.
		/// </summary>
		public AboutImageRenderer(Image targetImage, String sourceUri)
		{
			BitmapImage source = new BitmapImage(new Uri(sourceUri));
			_writeableBitmap = new WriteableBitmap(source);
			targetImage.Source = _writeableBitmap;
			_bitmapHeight = _writeableBitmap.PixelHeight;
			_bitmapWidth = _writeableBitmap.PixelWidth;

			_waveWidth = _bitmapWidth >> _scale;
			_waveHeight = _bitmapHeight >> _scale;

			_waves = new short[_waveWidth, _waveHeight, 2];
			_bitmapBytes = new byte[(_bitmapWidth * _bitmapHeight * 4)];
			// The stride of width * 4 matches the array size of width * height * 4.
			_writeableBitmap.CopyPixels(_bitmapBytes, _bitmapWidth * 4, 0);

		}

		/// <summary>버퍼에 물방울을 입력함.</summary>
		public void PutDrop(int inputx, int inputy, short height)
		{
			// Maps bitmap coordinates onto the wave grid: with width 200 and wave width 100,
			// inputx 150 becomes cell 75.
			int x = inputx * _waveWidth / _bitmapWidth;
			int y = inputy * _waveHeight / _bitmapHeight;
			int dropsize = 12;	// in waveWorld
			for (int i = -dropsize; i <= dropsize; i++)
			{
				for (int j = -dropsize; j <= dropsize; j++)
				{
					// The last row and column are excluded, as well as anything off the grid.
					if (x + i >= 0 && x + i < _waveWidth - 1 && y + j >= 0 && y + j < _waveHeight - 1)
					{
						double Distance = Math.Sqrt((double)(i * i + j * j));
						if (Distance < dropsize)
						{
							// Overwrites rather than adds, with a cosine profile: full height at
							// the centre, 0 at distance 6 (cos(pi/2)), and near -height as
							// distance approaches 12.
							_waves[x + i, y + j, _activeBuffer] = (short)(Math.Cos(Distance * Math.PI / dropsize) * height);
						}
					}
				}
			}

			// Does nothing if an animation is already running, so repeated drops share one timer.
			StartRenderTimer();
		}


		private void StartRenderTimer()
		{
			if (_renderTimer == null)
			{
				_renderTimer = new DispatcherTimer();
				_renderTimer.Interval = TimeSpan.FromMilliseconds(50);
				_renderTimer.Tick += RenderTimerTick;
				_renderTimer.Start();
			}
		}


		private void StopRenderTimer()
		{
			if (_renderTimer != null)
			{
				_renderTimer.Stop();
				// Clearing the field lets the next PutDrop create a fresh timer.
				_renderTimer = null;
			}
		}


		private void RenderTimerTick(object sender, EventArgs e)
		{
			// Stopped while a frame is computed so the interval is measured from the end of the
			// work.
			_renderTimer.Stop();
			ProcessWaves();
			RenderNextFrame();
			// The null check matters because ProcessWaves may have called StopRenderTimer, which
			// clears the field; in that case the timer stays stopped.
			_renderTimer?.Start();
		}

		/// <summary>
		/// 최소 파문으로 이루어짐. 그리기 영역 보다 1칸 작은 영역을 계산함.
		/// </summary>
		private void ProcessWaves()
		{
			// The other buffer still holds the step before the current one, which the formula
			// below reads before overwriting it.
			int newBuffer = (_activeBuffer == 0) ? 1 : 0;
			bool hasNonZeroPixel = false;

			for (int x = 1; x < _waveWidth - 1; x++)
			{
				for (int y = 1; y < _waveHeight - 1; y++)
				{
					// Sum of the eight neighbours divided by 4, minus this cell's value from two
					// steps ago, truncated to short. Example: eight neighbours at 100 and an old
					// value of 50 give 800 >> 2 - 50 = 150.
					_waves[x, y, newBuffer] = (short)(((
						_waves[x - 1, y - 1, _activeBuffer] +
						_waves[x, y - 1, _activeBuffer] +
						_waves[x + 1, y - 1, _activeBuffer] +
						_waves[x - 1, y, _activeBuffer] +
						_waves[x + 1, y, _activeBuffer] +
						_waves[x - 1, y + 1, _activeBuffer] +
						_waves[x, y + 1, _activeBuffer] +
						_waves[x + 1, y + 1, _activeBuffer]) >> 2) - _waves[x, y, newBuffer]);
					if (_waves[x, y, newBuffer] != 0)
					{
						// Damping by 1/16 with an arithmetic shift: 160 becomes 150. Values 1 to
						// 15 shift to 0 and stay unchanged, while -1 >> 4 is -1, so -1 becomes 0.
						_waves[x, y, newBuffer] -= (short)(_waves[x, y, newBuffer] >> 4);
						// Set from the value before damping, so any cell that came out non-zero
						// keeps the animation running.
						hasNonZeroPixel = true;
					}
				}
			}

			// Only the top row and left column are reset here; the loops above never write row 0
			// or column 0.
			for (int x = 0; x < _waveWidth; x++)
			{
				_waves[x, 0, newBuffer] = 0;
			}

			for (int y = 0; y < _waveHeight; y++)
			{
				_waves[0, y, newBuffer] = 0;
			}

			// Stops the timer once every interior cell came out zero.
			if (!hasNonZeroPixel)
			{
				StopRenderTimer();
			}

			// The swap makes the new step current for RenderNextFrame and for the next PutDrop.
			_activeBuffer = newBuffer;
		}

		public void RenderNextFrame()
		{
			int Xoffset;
			int Yoffset;
			int stride = _bitmapWidth * 4;
			byte[] temp = new byte[4];

			// 2.7, 버퍼 업데이트 및 버퍼의 높이에 따른 픽셀 새로 그리기
			_writeableBitmap.Lock();
			// First restores the whole image from the untouched copy, so pixels with no
			// displacement this frame revert to the original.
			_writeableBitmap.WritePixels(new Int32Rect(0, 0, _bitmapWidth, _bitmapHeight), _bitmapBytes, stride, 0);

			for (int x = 1; x < _bitmapWidth - 1; x++)
			{
				for (int y = 1; y < _bitmapHeight - 1; y++)
				{
					// 2.7.1, 버퍼내 필터링
					int wx = x >> _scale;
					// Each pixel reads the wave cell under it, clamped into 1 to size-2 so that
					// the ±1 neighbour reads below stay in range.
					int wy = y >> _scale;

					if (wx <= 0)
					{
						wx = 1;
					}

					if (wy <= 0)
					{
						wy = 1;
					}

					if (wx >= _waveWidth - 1)
					{
						wx = _waveWidth - 2;
					}

					if (wy >= _waveHeight - 1)
					{
						wy = _waveHeight - 2;
					}

					// Displacement is the height difference across the cell divided by 8: left 80
					// and right 16 give 64 >> 3 = 8 pixels.
					Xoffset = (_waves[wx - 1, wy, _activeBuffer] - _waves[wx + 1, wy, _activeBuffer]) >> 3;
					Yoffset = (_waves[wx, wy - 1, _activeBuffer] - _waves[wx, wy + 1, _activeBuffer]) >> 3;

					// 2.7.2, 오프셋이 존재하는 경우 픽셀 출력
					if (Xoffset != 0 || Yoffset != 0)
					{
						// The source pixel is clamped into the bitmap. For example, x = 10, width
						// 100 and offset 95 become offset 89, so the source is column 99.
						if (x + Xoffset >= _bitmapWidth - 1)
						{
							Xoffset = _bitmapWidth - x - 1;
						}

						if (y + Yoffset >= _bitmapHeight - 1)
						{
							Yoffset = _bitmapHeight - y - 1;
						}

						if (x + Xoffset < 0)
						{
							Xoffset = -x;
						}

						if (y + Yoffset < 0)
						{
							Yoffset = -y;
						}

						// Byte index of the displaced source pixel in the original copy; the four
						// bytes are copied as one pixel.
						temp[0] = _bitmapBytes[4 * (x + Xoffset + (y + Yoffset) * _bitmapWidth)];
						temp[1] = _bitmapBytes[4 * (x + Xoffset + (y + Yoffset) * _bitmapWidth) + 1];
						temp[2] = _bitmapBytes[4 * (x + Xoffset + (y + Yoffset) * _bitmapWidth) + 2];
						temp[3] = _bitmapBytes[4 * (x + Xoffset + (y + Yoffset) * _bitmapWidth) + 3];

						// A 1x1 rectangle writes just this pixel at (x, y).
						_writeableBitmap.WritePixels(new Int32Rect(x, y, 1, 1), temp, stride, 0);
					}
				}
			}
			// The whole bitmap is marked dirty once after all writes, so the displayed image
			// updates a single time per frame.
			_writeableBitmap.AddDirtyRect(new Int32Rect(0, 0, _bitmapWidth, _bitmapHeight));
			_writeableBitmap.Unlock();


		}

	}
}
