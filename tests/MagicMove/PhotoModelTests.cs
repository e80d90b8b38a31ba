/*
 * Checks PhotoModel.Compare. A photo compares equal to itself, swapping the arguments flips the
 * sign, and sorting puts newer photos first. first and second share a folder and time, so some
 * other part of the photo decides their order, which here puts 2.jpg before 1.jpg.
 */
using System;
using System.Collections.Generic;
using MagicMove.Models;
using Xunit;

namespace MagicMove.Tests
{
    public class PhotoModelTests
    {
        [Fact]
        public void PhotosSortNewestFirstAndPhotosOfTheSameFolderAndTimeInOneOrder()
        {
            var older = new PhotoModel("/cache/a/1.jpg", new DateTime(2024, 1, 1, 12, 0, 0));
            var first = new PhotoModel("/cache/b/1.jpg", new DateTime(2024, 1, 1, 12, 5, 0));
            var second = new PhotoModel("/cache/b/2.jpg", new DateTime(2024, 1, 1, 12, 5, 0));

            Assert.Equal(0, first.Compare(first));
            Assert.Equal(-first.Compare(second), second.Compare(first));

            var photos = new List<PhotoModel> { older, first, second };
            photos.Sort((x, y) => x.Compare(y));
            Assert.Equal(new[] { second, first, older }, photos);
        }
    }
}
