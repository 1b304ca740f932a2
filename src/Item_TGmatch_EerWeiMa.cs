/*
 * Promotion QR panel. InitData shows UserManager.ShareURL as text and encodes it with ZXing's
 * QRCodeWriter into a BitMatrix requested at 256 by 256. It then copies the matrix into a new
 * Texture2D, black for set modules and white otherwise, and puts the texture on the UITexture.
 * Each InitData call builds a new texture.
 */
using UnityEngine;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

/// <summary>
/// 推广二维码面板：把分享链接画成二维码
/// </summary>
public class Item_TGmatch_EerWeiMa : UIItem
{
    const int QRSize = 256;

    public UITexture mTextureQR;
    public UILabel mLbUrl;

    public void InitData()
    {
        string url = UserManager.ShareURL;
        mLbUrl.text = url;

        BitMatrix matrix = new QRCodeWriter().encode(url, BarcodeFormat.QR_CODE, QRSize, QRSize);
        // Sizes are read from the matrix, not QRSize, so the pixel array and texture match what
        // the writer returned.
        int width = matrix.Width;
        int height = matrix.Height;
        // 贴图的行从下往上，二维码的行从上往下
        Color32[] pixels = new Color32[width * height];
        Color32 black = new Color32(0, 0, 0, 255);
        Color32 white = new Color32(255, 255, 255, 255);
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                // With height 256, texture row 0 (the bottom) takes matrix row 255, and texture
                // row 255 takes matrix row 0.
                pixels[y * width + x] = matrix[x, height - 1 - y] ? black : white;
            }
        }
        Texture2D texture = new Texture2D(width, height);
        texture.SetPixels32(pixels);
        // Apply uploads the pixels set above; without it the texture would not display them.
        texture.Apply();
        mTextureQR.mainTexture = texture;
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Hide();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "texture_erweima":
                mTextureQR = tf.GetComponent<UITexture>();
                break;
            case "lb_url":
                mLbUrl = tf.GetComponent<UILabel>();
                break;
        }
    }
}
