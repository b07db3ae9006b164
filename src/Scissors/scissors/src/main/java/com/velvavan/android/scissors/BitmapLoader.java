package com.velvavan.android.scissors;

import android.widget.ImageView;

public interface BitmapLoader {
    void load(Object model, ImageView imageView);
}
