package com.velvavan.android.scissors;

import android.graphics.Bitmap;
import java.io.File;
import java.io.FileOutputStream;
import java.io.OutputStream;
import java.util.concurrent.Callable;
import java.util.concurrent.Future;
import java.util.concurrent.FutureTask;

public class CropViewExtensions {

    public static class CropRequest {
        private final CropView cropView;
        private Bitmap.CompressFormat format = Bitmap.CompressFormat.JPEG;
        private int quality = 100;

        CropRequest(CropView cropView) {
            this.cropView = cropView;
        }

        public CropRequest format(Bitmap.CompressFormat format) {
            this.format = format;
            return this;
        }

        public CropRequest quality(int quality) {
            if (quality < 0 || quality > 100) {
                throw new IllegalArgumentException("quality must be between 0 and 100: " + quality);
            }
            this.quality = quality;
            return this;
        }

        public Future<Void> into(File file) {
            Bitmap bitmap = cropped();
            return start(() -> {
                try (OutputStream out = new FileOutputStream(file)) {
                    bitmap.compress(format, quality, out);
                }
                return null;
            });
        }

        public Future<Void> into(OutputStream outputStream, boolean closeWhenDone) {
            Bitmap bitmap = cropped();
            return start(() -> {
                try {
                    bitmap.compress(format, quality, outputStream);
                    outputStream.flush();
                } finally {
                    if (closeWhenDone) {
                        outputStream.close();
                    }
                }
                return null;
            });
        }

        private Bitmap cropped() {
            Bitmap bitmap = cropView.crop();
            if (bitmap == null) {
                throw new IllegalStateException("Nothing to crop: no image, or the view is not laid out");
            }
            return bitmap;
        }

        private static Future<Void> start(Callable<Void> work) {
            FutureTask<Void> task = new FutureTask<>(work);
            new Thread(task, "scissors-crop").start();
            return task;
        }
    }

    public static class LoadRequest {
        private final CropView cropView;
        private BitmapLoader bitmapLoader;

        LoadRequest(CropView cropView) {
            this.cropView = cropView;
        }

        public LoadRequest using(BitmapLoader bitmapLoader) {
            this.bitmapLoader = bitmapLoader;
            return this;
        }

        public void load(Object model) {
            bitmapLoader.load(model, cropView);
        }
    }
}
