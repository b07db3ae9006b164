package com.velvavan.android.scissors;

import android.graphics.Bitmap;
import android.graphics.BitmapFactory;
import android.net.Uri;
import android.widget.ImageView;
import java.io.File;
import java.io.IOException;
import java.io.InputStream;
import java.io.UncheckedIOException;

class DefaultBitmapLoader implements BitmapLoader {
    @Override
    public void load(Object model, ImageView imageView) {
        Bitmap bitmap;
        if (model instanceof File) {
            bitmap = BitmapFactory.decodeFile(((File) model).getPath());
        } else if (model instanceof String) {
            bitmap = BitmapFactory.decodeFile((String) model);
        } else if (model instanceof Uri) {
            try (InputStream in = imageView.getContext().getContentResolver().openInputStream((Uri) model)) {
                bitmap = BitmapFactory.decodeStream(in);
            } catch (IOException e) {
                throw new UncheckedIOException(e);
            }
        } else {
            throw new IllegalArgumentException("Unsupported model: " + model);
        }
        imageView.setImageBitmap(bitmap);
    }
}
