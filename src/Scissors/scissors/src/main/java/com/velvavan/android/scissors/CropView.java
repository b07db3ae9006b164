package com.velvavan.android.scissors;

import android.app.Activity;
import android.content.Context;
import android.content.Intent;
import android.graphics.Bitmap;
import android.graphics.drawable.BitmapDrawable;
import android.graphics.drawable.Drawable;
import android.util.AttributeSet;
import android.widget.ImageView;

public class CropView extends ImageView {

    public CropView(Context context) {
        this(context, null);
    }

    public CropView(Context context, AttributeSet attrs) {
        super(context, attrs);
        setScaleType(ScaleType.CENTER_CROP);
    }

    public int getViewportWidth() {
        return getWidth() - getPaddingLeft() - getPaddingRight();
    }

    public int getViewportHeight() {
        return getHeight() - getPaddingTop() - getPaddingBottom();
    }

    public Bitmap getImageBitmap() {
        Drawable drawable = getDrawable();
        return drawable instanceof BitmapDrawable ? ((BitmapDrawable) drawable).getBitmap() : null;
    }

    public Bitmap crop() {
        Bitmap bitmap = getImageBitmap();
        int width = getViewportWidth();
        int height = getViewportHeight();
        if (bitmap == null || width <= 0 || height <= 0) {
            return null;
        }
        float scale = Math.max((float) width / bitmap.getWidth(), (float) height / bitmap.getHeight());
        int sourceWidth = Math.min(bitmap.getWidth(), Math.round(width / scale));
        int sourceHeight = Math.min(bitmap.getHeight(), Math.round(height / scale));
        Bitmap part = Bitmap.createBitmap(bitmap,
                (bitmap.getWidth() - sourceWidth) / 2, (bitmap.getHeight() - sourceHeight) / 2,
                sourceWidth, sourceHeight);
        return Bitmap.createScaledBitmap(part, width, height, true);
    }

    public Extensions extensions() {
        return new Extensions(this);
    }

    public static class Extensions {
        private final CropView cropView;

        Extensions(CropView cropView) {
            this.cropView = cropView;
        }

        public CropViewExtensions.CropRequest crop() {
            return new CropViewExtensions.CropRequest(cropView);
        }

        public CropViewExtensions.LoadRequest using(BitmapLoader bitmapLoader) {
            return new CropViewExtensions.LoadRequest(cropView).using(bitmapLoader);
        }

        public void load(Object model) {
            using(new DefaultBitmapLoader()).load(model);
        }

        public void pickUsing(Activity activity, int requestCode) {
            Intent intent = new Intent(Intent.ACTION_GET_CONTENT).setType("image/*");
            activity.startActivityForResult(intent, requestCode);
        }
    }
}
