//----------------------------------------------------------------------------
//  sledit
//  - /backend/Background/BGParticleEx/BGParticleEx_ImagePanel.cs
//  - 背景パーティクルエフェクトのイメージ
//
//----------------------------------------------------------------------------
using System;
using System.Drawing;
using System.Collections.Generic;
using SEForms.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
  /// <summary>
  /// Background Particle Ex の設定画面
  /// </summary>
  public class ImagePanel : SEPanel {
    #region - members -
    private BG_ParticleEx _parent;
    private GalleNia.tabs.common.SEListView _particlesImagesList;
    #endregion


    /// <summary>
    /// コントローラのセット
    /// </summary>
    /// <param name="parent"></param>
    public ImagePanel(BG_ParticleEx parent, int index) {
      _parent=parent;
      InitializeComponent();

      // The loops cut this 128x128 preview sheet into sixteen 32x32 tiles, which are used only as
      // icons for the list.
      Bitmap tmp1_image = GalleNia.Properties.Resources.particles_ds_preview;
      List<Bitmap> tmp1_imageList = new List<Bitmap>();

      // 128x128の画像を、各部ごとに切り取り
      for (int x=0;x<128;x+=32) {
        // x is the outer loop, so tiles are collected column by column. List index 1 is the tile
        // at x=0, y=32, and index 4 is the tile at x=32, y=0.
        for (int y=0;y<128;y+=32) {
          Rectangle rect = new Rectangle(x,y,32,32);
          tmp1_imageList.Add(tmp1_image.Clone(rect, tmp1_image.PixelFormat));
        }
      }

      // Each tile's id is its row-by-row position in the 4x4 sheet, y/32*4 + x/32. For example,
      // list index 4 (x=32, y=0) is added with id 1, and list index 1 (x=0, y=32) with id 4.
      _particlesImagesList.Add(0, Resources.ParticleType_Line, tmp1_imageList[0]);
      _particlesImagesList.Add(4, Resources.ParticleType_Smoke1, tmp1_imageList[1]);
      _particlesImagesList.Add(8, Resources.ParticleType_Smoke2, tmp1_imageList[2]);
      _particlesImagesList.Add(12, Resources.ParticleType_Star, tmp1_imageList[3]);

      _particlesImagesList.Add(1, Resources.ParticleType_Snowflake, tmp1_imageList[4]);
      _particlesImagesList.Add(5, Resources.ParticleType_Bubble, tmp1_imageList[5]);
      _particlesImagesList.Add(9, Resources.ParticleType_Flare, tmp1_imageList[6]);
      _particlesImagesList.Add(13, Resources.ParticleType_Flare4, tmp1_imageList[7]);

      _particlesImagesList.Add(2, Resources.ParticleType_Ring, tmp1_imageList[8]);
      _particlesImagesList.Add(6, Resources.ParticleType_Flare3, tmp1_imageList[9]);
      _particlesImagesList.Add(10, Resources.ParticleType_Splash, tmp1_imageList[10]);
      _particlesImagesList.Add(14, Resources.ParticleType_Heart, tmp1_imageList[11]);

      _particlesImagesList.Add(3, Resources.ParticleType_Line2, tmp1_imageList[12]);
      _particlesImagesList.Add(7, Resources.ParticleType_Star, tmp1_imageList[13]);
      _particlesImagesList.Add(11, Resources.ParticleType_Flare2, tmp1_imageList[14]);
      _particlesImagesList.Add(15, Resources.ParticleType_Snowflake2, tmp1_imageList[15]);

      _particlesImagesList.SelectionChanged += new EventHandler(OnSelectParticleImage);
    }

    /// <summary>
    /// The stored value is one-based and the list selection is zero-based, so a stored 3 selects 2.
    /// SaveParameters adds the one back.
    /// </summary>
    public void LoadParameters(GalleNia.DataHandling.ParameterParser p) {
      _particlesImagesList.Selected = p.GetInt()-1;
    }

    public void SaveParameters(GalleNia.DataHandling.ParameterParser p) {
      p.SetInt(_particlesImagesList.Selected + 1); // 1始まり
    }

    private void OnSelectParticleImage(object sender, EventArgs e) {
      _parent.CallValuesToParameter();
    }

    #region パネルの作成 - Designer -
    /// <summary>
    /// The list view fills the whole 500x250 panel and shows each tile at its own 32x32 size.
    /// </summary>
    private void InitializeComponent() {
			_particlesImagesList = new GalleNia.tabs.common.SEListView();

			// _particlesImagesList
			_particlesImagesList.Location = new Point(0, 0);
			_particlesImagesList.Size = new Size(500, 250);
      _particlesImagesList.ImageSize = new Size(32, 32);
			
			// Add
			Add(_particlesImagesList);
      
			//--
			Size = new Size(500, 250);
    }
    #endregion


  }//class
}//namespace
